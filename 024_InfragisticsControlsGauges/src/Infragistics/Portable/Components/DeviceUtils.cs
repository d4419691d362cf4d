namespace Infragistics.Portable.Components
{
	public static class DeviceUtils
	{
		/// <summary>
		/// The pixel scaling ratio to use for a requested one; NaN when the request is not a
		/// positive number.
		/// </summary>
		public static double ClampPixelScalingRatio(double ratio)
		{
			if (double.IsNaN(ratio) || double.IsInfinity(ratio) || ratio <= 0)
				return double.NaN;

			return ratio;
		}
	}
}
