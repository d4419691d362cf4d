using System.Collections;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A text drawn on the chart's data items: at a row and column of the data (-2 for every row
	/// or column), its format string's tokens replaced by the item's values.
	/// </summary>
	public class ChartTextAppearance : ChartAppearance
	{
		private int row, column;
		private string itemFormatString = "<DATA_VALUE:00.##>";
		private bool visible;

		public int Row
		{
			get { return this.row; }
			set { this.row = value; this.OnChanged(); }
		}

		public int Column
		{
			get { return this.column; }
			set { this.column = value; this.OnChanged(); }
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

		/// <summary>True when this text is the one at the given row and column.</summary>
		public bool Match( int row, int column )
		{
			return this.row == row && this.column == column;
		}
	}

	/// <summary>The texts of one chart type.</summary>
	public class ChartTextCollection : CollectionBase
	{
		public int Add( ChartTextAppearance text )
		{
			return this.List.Add( text );
		}

		public void Remove( ChartTextAppearance text )
		{
			this.List.Remove( text );
		}

		public ChartTextAppearance this[int index]
		{
			get { return (ChartTextAppearance)this.List[index]; }
		}
	}

	/// <summary>The settings of a chart type: its texts.</summary>
	public class ChartTypeAppearance : ChartAppearance
	{
		private readonly ChartTextCollection chartText = new ChartTextCollection();

		public ChartTypeAppearance( IChartComponent component )
		{
			this.SetComponent( component );
		}

		public ChartTextCollection ChartText { get { return this.chartText; } }
	}

	/// <summary>The settings of a pie or doughnut chart: its texts and slice labels.</summary>
	public class PieChartAppearance : ChartTypeAppearance
	{
		private readonly PieLabelAppearance labels;

		public PieChartAppearance( IChartComponent component ) : base( component )
		{
			this.labels = new PieLabelAppearance( component );
		}

		public PieLabelAppearance Labels { get { return this.labels; } }
	}

	/// <summary>The labels of a pie's slices.</summary>
	public class PieLabelAppearance : ChartAppearance
	{
		private string formatString = "<ITEM_LABEL>";

		internal PieLabelAppearance( IChartComponent component )
		{
			this.SetComponent( component );
		}

		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; this.OnChanged(); }
		}
	}
}
