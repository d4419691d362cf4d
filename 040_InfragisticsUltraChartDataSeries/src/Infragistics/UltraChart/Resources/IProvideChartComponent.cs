namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// An object that belongs to a chart component and can be handed another one.
	/// </summary>
	public interface IProvideChartComponent
	{
		/// <summary>
		/// The chart component the object belongs to.
		/// </summary>
		IChartComponent ChartComponent { get; set; }
	}
}
