namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A data point of an XY series.
	/// </summary>
	public class XYDataPoint : DataPointBase
	{
		/// <summary>
		/// A copy of this point.
		/// </summary>
		public XYDataPoint Clone()
		{
			return (XYDataPoint)((System.ICloneable)this).Clone();
		}
	}
}
