using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Where a chart's data comes from and how it is read: the rows of the data source are the
	/// chart's categories (labelled by the row-labels column) and its numeric columns the series;
	/// <see cref="SwapRowsAndColumns"/> turns this round.
	/// </summary>
	public class DataAppearance
	{
		private readonly Action changed;
		private object dataSource;
		private string dataMember;
		private bool swapRowsAndColumns;
		private bool useRowLabelsColumn;
		private int rowLabelsColumn = -1;
		private bool zeroAligned = true;
		private ChartData boundData = ChartData.Empty;

		internal DataAppearance( Action changed )
		{
			this.changed = changed;
		}

		/// <summary>The data: a DataTable, DataView, DataSet (with <see cref="DataMember"/>) or a list of numbers.</summary>
		public object DataSource
		{
			get { return this.dataSource; }
			set { this.dataSource = value; }
		}

		/// <summary>The table of a DataSet data source.</summary>
		public string DataMember
		{
			get { return this.dataMember; }
			set { this.dataMember = value; }
		}

		/// <summary>True: the numeric columns are the categories and the rows the series.</summary>
		public bool SwapRowsAndColumns
		{
			get { return this.swapRowsAndColumns; }
			set { this.swapRowsAndColumns = value; this.changed(); }
		}

		/// <summary>True: <see cref="RowLabelsColumn"/> names the column labelling the rows (else the first text column does).</summary>
		public bool UseRowLabelsColumn
		{
			get { return this.useRowLabelsColumn; }
			set { this.useRowLabelsColumn = value; this.changed(); }
		}

		/// <summary>The index of the column labelling the rows, when <see cref="UseRowLabelsColumn"/> is set.</summary>
		public int RowLabelsColumn
		{
			get { return this.rowLabelsColumn; }
			set { this.rowLabelsColumn = value; this.changed(); }
		}

		/// <summary>True: the value axis starts at zero even when every value is above it.</summary>
		public bool ZeroAligned
		{
			get { return this.zeroAligned; }
			set { this.zeroAligned = value; this.changed(); }
		}

		/// <summary>Reads the data source into the chart's data and draws the chart again.</summary>
		public void DataBind()
		{
			this.boundData = ChartData.Read( this );
			this.changed();
		}

		/// <summary>The data read by the last <see cref="DataBind"/>.</summary>
		internal ChartData BoundData
		{
			get { return this.boundData; }
		}
	}

	/// <summary>
	/// A chart's data as read from its data source: the category labels, the series names and a
	/// value per series and category (NaN where a value is missing).
	/// </summary>
	internal class ChartData
	{
		internal static readonly ChartData Empty = new ChartData( new string[0], new string[0], new double[0, 0] );

		internal readonly string[] Categories;
		internal readonly string[] Series;
		internal readonly double[,] Values;

		internal ChartData( string[] categories, string[] series, double[,] values )
		{
			this.Categories = categories;
			this.Series = series;
			this.Values = values;
		}

		internal bool IsEmpty
		{
			get { return this.Categories.Length == 0 || this.Series.Length == 0; }
		}

		internal static ChartData Read( DataAppearance data )
		{
			DataTable table = GetTable( data.DataSource, data.DataMember );
			if ( null == table )
				return ReadList( data.DataSource as IEnumerable );

			int labelsColumn = data.UseRowLabelsColumn ? data.RowLabelsColumn : -1;
			ArrayList numericColumns = new ArrayList();
			for ( int i = 0; i < table.Columns.Count; i++ )
			{
				DataColumn column = table.Columns[ i ];
				if ( i == labelsColumn )
					continue;

				if ( IsNumeric( column.DataType ) )
					numericColumns.Add( column );
				else if ( labelsColumn < 0 && !data.UseRowLabelsColumn )
					labelsColumn = i;
			}

			DataRow[] rows = table.Select();
			string[] rowLabels = new string[ rows.Length ];
			for ( int r = 0; r < rows.Length; r++ )
				rowLabels[ r ] = labelsColumn >= 0 && labelsColumn < table.Columns.Count ? Convert.ToString( rows[ r ][ labelsColumn ] ) : "Row " + ( r + 1 );

			string[] columnLabels = new string[ numericColumns.Count ];
			double[,] values = new double[ numericColumns.Count, rows.Length ];
			for ( int c = 0; c < numericColumns.Count; c++ )
			{
				DataColumn column = (DataColumn)numericColumns[ c ];
				columnLabels[ c ] = column.Caption;
				for ( int r = 0; r < rows.Length; r++ )
				{
					object value = rows[ r ][ column ];
					values[ c, r ] = value == null || value == DBNull.Value ? double.NaN : Convert.ToDouble( value );
				}
			}

			if ( !data.SwapRowsAndColumns )
				return new ChartData( rowLabels, columnLabels, values );

			double[,] swapped = new double[ rows.Length, numericColumns.Count ];
			for ( int c = 0; c < numericColumns.Count; c++ )
				for ( int r = 0; r < rows.Length; r++ )
					swapped[ r, c ] = values[ c, r ];
			return new ChartData( columnLabels, rowLabels, swapped );
		}

		private static ChartData ReadList( IEnumerable list )
		{
			if ( null == list || list is string )
				return Empty;

			ArrayList numbers = new ArrayList();
			foreach ( object item in list )
			{
				if ( null != item && IsNumeric( item.GetType() ) )
					numbers.Add( Convert.ToDouble( item ) );
			}

			string[] categories = new string[ numbers.Count ];
			double[,] values = new double[ 1, numbers.Count ];
			for ( int i = 0; i < numbers.Count; i++ )
			{
				categories[ i ] = "Item " + ( i + 1 );
				values[ 0, i ] = (double)numbers[ i ];
			}

			return numbers.Count == 0 ? Empty : new ChartData( categories, new string[] { "Value" }, values );
		}

		private static DataTable GetTable( object dataSource, string dataMember )
		{
			if ( dataSource is DataTable )
				return (DataTable)dataSource;
			if ( dataSource is DataView )
				return ( (DataView)dataSource ).ToTable();

			DataSet dataSet = dataSource as DataSet;
			if ( null != dataSet && dataSet.Tables.Count > 0 )
				return string.IsNullOrEmpty( dataMember ) ? dataSet.Tables[ 0 ] : dataSet.Tables[ dataMember ];

			return null;
		}

		private static bool IsNumeric( Type type )
		{
			switch ( Type.GetTypeCode( Nullable.GetUnderlyingType( type ) ?? type ) )
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>A title along one side of the chart.</summary>
	public class TitleAppearance
	{
		private readonly Action changed;
		private string text = string.Empty;
		private bool visible = true;
		private Font font;

		internal TitleAppearance( Action changed )
		{
			this.changed = changed;
		}

		/// <summary>The title's text (none: no title is shown).</summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; this.changed(); }
		}

		/// <summary>False hides the title.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.changed(); }
		}

		/// <summary>The title's font (null: the chart's font, bold).</summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; this.changed(); }
		}

		internal bool IsShown
		{
			get { return this.visible && this.text.Length > 0; }
		}
	}

	/// <summary>The chart's legend: a colour box and label per series (per slice for a pie).</summary>
	public class LegendAppearance
	{
		private readonly Action changed;
		private bool visible;
		private LegendLocation location = LegendLocation.Right;

		internal LegendAppearance( Action changed )
		{
			this.changed = changed;
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.changed(); }
		}

		public LegendLocation Location
		{
			get { return this.location; }
			set { this.location = value; this.changed(); }
		}
	}

	/// <summary>The colours of the chart's series (a pie's slices): from ColorBegin to ColorEnd in even steps.</summary>
	public class ColorAppearance : ChartAppearance
	{
		private Color colorBegin = Color.FromArgb( 40, 90, 160 );
		private Color colorEnd = Color.FromArgb( 230, 140, 40 );

		private ColorModels modelStyle = ColorModels.CustomLinear;
		private ColorScaling scaling = ColorScaling.None;

		/// <summary>How the colours are chosen (the chart steps from ColorBegin to ColorEnd).</summary>
		public ColorModels ModelStyle
		{
			get { return this.modelStyle; }
			set { this.modelStyle = value; this.OnChanged(); }
		}

		/// <summary>How the model steps between its colours.</summary>
		public ColorScaling Scaling
		{
			get { return this.scaling; }
			set { this.scaling = value; this.OnChanged(); }
		}

		public Color ColorBegin
		{
			get { return this.colorBegin; }
			set { this.colorBegin = value; this.OnChanged(); }
		}

		public Color ColorEnd
		{
			get { return this.colorEnd; }
			set { this.colorEnd = value; this.OnChanged(); }
		}

		/// <summary>The colour of item index of count.</summary>
		internal Color GetColor( int index, int count )
		{
			if ( count <= 1 )
				return this.colorBegin;

			double t = (double)index / ( count - 1 );
			return Color.FromArgb(
				(int)Math.Round( this.colorBegin.R + ( this.colorEnd.R - this.colorBegin.R ) * t ),
				(int)Math.Round( this.colorBegin.G + ( this.colorEnd.G - this.colorBegin.G ) * t ),
				(int)Math.Round( this.colorBegin.B + ( this.colorEnd.B - this.colorBegin.B ) * t ) );
		}
	}
}
