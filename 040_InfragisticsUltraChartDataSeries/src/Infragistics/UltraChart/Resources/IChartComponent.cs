using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The chart control as seen by the objects it owns (series, data points, appearances).
	/// </summary>
	public interface IChartComponent
	{
		/// <summary>
		/// Drops the chart's cached drawing down to the given level, so the chart is drawn again.
		/// </summary>
		void Invalidate(CacheLevel level);
	}
}
