namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The kinds of chart (those the chart wizard offers). The chart draws the column, stacked
	/// column, bar, line, area, pie and doughnut charts; the others show that they are not drawn.
	/// </summary>
	public enum ChartType
	{
		ColumnChart,
		BarChart,
		AreaChart,
		LineChart,
		PieChart,
		DoughnutChart,
		StackColumnChart,
		ColumnLineChart,
		BubbleChart,
		ScatterChart,
		ScatterLineChart,
		RadarChart,
		FunnelChart,
		PyramidChart,
		GanttChart,
		TreeMapChart,
		DoughnutChart3D,
		CylinderGauge,
		Gauge,
		ChartExtended,
	}

	/// <summary>The side of the chart the legend is shown at.</summary>
	public enum LegendLocation
	{
		Right,
		Left,
		Top,
		Bottom,
	}
}
