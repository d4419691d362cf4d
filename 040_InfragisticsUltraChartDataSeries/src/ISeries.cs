namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A series of a chart: the source of its data points.
	/// </summary>
	public interface ISeries
	{
		/// <summary>
		/// The data points of the series.
		/// </summary>
		IProvideDataPoints GetPoints();
	}
}
