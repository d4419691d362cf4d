namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A data point of an XYZ series.
	/// </summary>
	public class XYZDataPoint : DataPointBase
	{
	}
}
