namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>The chart's axes: X (categories), Y (values), Z and the secondary X2, Y2, Z2.</summary>
	public class ChartGridAppearance : ChartAppearance
	{
		private readonly AxisAppearance x, y, z, x2, y2, z2;

		public ChartGridAppearance( IChartComponent component )
		{
			this.SetComponent( component );
			this.x = new AxisAppearance( component, 0, true );
			this.y = new AxisAppearance( component, 1, true );
			this.z = new AxisAppearance( component, 2, false );
			this.x2 = new AxisAppearance( component, 3, false );
			this.y2 = new AxisAppearance( component, 4, false );
			this.z2 = new AxisAppearance( component, 5, false );
		}

		public AxisAppearance X { get { return this.x; } }
		public AxisAppearance Y { get { return this.y; } }
		public AxisAppearance Z { get { return this.z; } }
		public AxisAppearance X2 { get { return this.x2; } }
		public AxisAppearance Y2 { get { return this.y2; } }
		public AxisAppearance Z2 { get { return this.z2; } }
	}

	/// <summary>One axis: whether it is shown, its labels, grid lines and margins.</summary>
	public class AxisAppearance : ChartAppearance
	{
		// The axis' place among X, Y, Z, X2, Y2, Z2 (0 to 5).
		internal readonly int axisNumber;
		private bool visible;
		private AxisMarginAppearance margin = new AxisMarginAppearance();
		private readonly AxisLabelAppearance labels;
		private readonly GridlinesAppearance majorGridLines, minorGridLines;

		internal AxisAppearance( IChartComponent component, int axisNumber, bool visible )
		{
			this.SetComponent( component );
			this.axisNumber = axisNumber;
			this.visible = visible;
			this.labels = new AxisLabelAppearance( component, 0 == axisNumber ? "<ITEM_LABEL>" : "<DATA_VALUE:00.##>" );
			this.majorGridLines = new GridlinesAppearance( component, true );
			this.minorGridLines = new GridlinesAppearance( component, false );
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.OnChanged(); }
		}

		public AxisMarginAppearance Margin
		{
			get { return this.margin; }
			set { this.margin = value; this.OnChanged(); }
		}

		public AxisLabelAppearance Labels { get { return this.labels; } }
		public GridlinesAppearance MajorGridLines { get { return this.majorGridLines; } }
		public GridlinesAppearance MinorGridLines { get { return this.minorGridLines; } }
	}

	/// <summary>The space kept at the two ends of an axis.</summary>
	public class AxisMarginAppearance
	{
	}

	/// <summary>The labels along an axis.</summary>
	public class AxisLabelAppearance : ChartAppearance
	{
		private string itemFormatString;
		private bool visible = true;
		private readonly AxisSeriesLabelAppearance seriesLabels = new AxisSeriesLabelAppearance();

		internal AxisLabelAppearance( IChartComponent component, string itemFormatString )
		{
			this.SetComponent( component );
			this.itemFormatString = itemFormatString;
		}

		public string ItemFormatString
		{
			get { return this.itemFormatString; }
			set { this.itemFormatString = value; this.OnChanged(); }
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.OnChanged(); }
		}

		public AxisSeriesLabelAppearance SeriesLabels { get { return this.seriesLabels; } }
	}

	/// <summary>The series labels of an axis.</summary>
	public class AxisSeriesLabelAppearance
	{
		private Infragistics.UltraChart.Shared.Styles.AxisSeriesLabelFormat format = Infragistics.UltraChart.Shared.Styles.AxisSeriesLabelFormat.Default;

		public Infragistics.UltraChart.Shared.Styles.AxisSeriesLabelFormat Format
		{
			get { return this.format; }
			set { this.format = value; }
		}
	}

	/// <summary>The major or minor grid lines of an axis.</summary>
	public class GridlinesAppearance : ChartAppearance
	{
		private bool visible;

		internal GridlinesAppearance( IChartComponent component, bool visible )
		{
			this.SetComponent( component );
			this.visible = visible;
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.OnChanged(); }
		}
	}
}
