namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The kinds of chart, in the order of the chart wizard's list (its index is the value). The chart draws the column, stacked
	/// column, bar, line, area, pie and doughnut charts; the others show that they are not drawn.
	/// </summary>
	public enum ChartType
	{
		ColumnChart,
		BarChart,
		AreaChart,
		LineChart,
		PieChart,
		StackColumnChart,
		StackBarChart,
		StackAreaChart,
		ColumnChart3D,
		BarChart3D,
		AreaChart3D,
		LineChart3D,
		StackColumnChart3D,
		PieChart3D,
		StackLineChart,
		ColumnLineChart,
		HistogramChart,
		CylinderBarChart3D,
		CylinderColumnChart3D,
		FunnelChart,
		DoughnutChart,
		PyramidChart,
		GanttChart,
		BubbleChart,
		ScatterChart,
		HeatMapChart,
		TreeMapChart,
		PolarChart,
		RadarChart,
		ScatterLineChart,
		DoughnutChart3D,
		CylinderGauge,
		Gauge,
		ChartExtended,
		/// <summary>A chart of several layers; the wizard does not list it (so it stays last).</summary>
		Composite,
	}

	/// <summary>The side of the chart the legend is shown at.</summary>
	public enum LegendLocation
	{
		Right,
		Left,
		Top,
		Bottom,
	}

	/// <summary>When the chart shows its tooltips.</summary>
	public enum TooltipDisplay
	{
		Never,
		MouseMove,
		MouseClick,
	}

	/// <summary>How the colours of the series (slices) are chosen.</summary>
	public enum ColorModels
	{
		LinearRange,
		CustomLinear,
		CustomRandom,
		Pastel,
		Simple,
		Pie,
		PieLinear,
		ModelN,
		CustomSkin,
	}

	/// <summary>How a colour model steps between its colours.</summary>
	public enum ColorScaling
	{
		None,
		Increasing,
		Decreasing,
		Oscillating,
		Random,
	}

	/// <summary>How an axis labels its series.</summary>
	public enum AxisSeriesLabelFormat
	{
		None,
		Default,
		Custom,
	}

	/// <summary>What a saved preset holds.</summary>
	public enum PresetType
	{
		All,
	}

	/// <summary>The kind of fill a paint element draws.</summary>
	public enum PaintElementType
	{
		None,
		SolidFill,
		Gradient,
	}

	/// <summary>The chart's appearance objects that <c>GetChartAppearance</c> hands out.</summary>
	public enum ChartAppearanceTypes
	{
		Composite,
	}

	/// <summary>The tokens of a data label's format string.</summary>
	public class DataPoint
	{
		public const string CUSTOM_FORMAT_NAME = "<DATA_VALUE(:[^>]*)?>";
		public const string CUSTOM_FORMAT_ROW_LABEL = "<ROW_LABEL>";
		public const string CUSTOM_FORMAT_COL_LABEL = "<COLUMN_LABEL>";
		public const string CUSTOM_FORMAT_PERCENT = "<PERCENT_VALUE(:[^>]*)?>";
	}
}
