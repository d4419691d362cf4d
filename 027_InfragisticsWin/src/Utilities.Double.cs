namespace Infragistics.Win
{
	public partial class Utilities
	{
		// Doubles closer than this are taken as equal.
		private const double DoubleEpsilon = 1E-10;

		/// <summary>True when the first double is greater than the second by more than rounding noise.</summary>
		public static bool DoubleGreater( double x, double y )
		{
			return x > y && x - y > DoubleEpsilon;
		}
	}
}
