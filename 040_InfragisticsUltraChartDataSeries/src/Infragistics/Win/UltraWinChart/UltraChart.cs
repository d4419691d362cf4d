using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Providers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Draws the data of its <see cref="Data"/> source as its <see cref="ChartType"/> says, through
	/// UI elements: a column, stacked column or bar per value, a line or area per series, or a pie
	/// (doughnut) slice per value of the first series; with its titles and legend. With no data it
	/// shows <see cref="EmptyChartText"/>.
	/// </summary>
	[ToolboxItem( true )]
	public partial class UltraChart : UltraControlBase, IChartComponent
	{
		private ChartControlUIElement controlElement;
		private ChartType chartType = ChartType.ColumnChart;
		private readonly DataAppearance data;
		private readonly TitleAppearance titleTop, titleBottom, titleLeft, titleRight;
		private readonly LegendAppearance legend;
		private ColorAppearance colorModel;
		private string emptyChartText = "No data to chart: set Data.DataSource to a table of numbers and call Data.DataBind().";

		public UltraChart()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.BackColor = Color.White;
			Action changed = this.OnAppearanceChanged;
			this.data = new DataAppearance( changed );
			this.titleTop = new TitleAppearance( changed );
			this.titleBottom = new TitleAppearance( changed );
			this.titleLeft = new TitleAppearance( changed );
			this.titleRight = new TitleAppearance( changed );
			this.legend = new LegendAppearance( changed );
			this.colorModel = new ColorAppearance();
			this.colorModel.SetComponent( this );
			this.InitializeAppearances();
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ChartControlUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The kind of chart drawn.</summary>
		public ChartType ChartType
		{
			get { return this.chartType; }
			set { this.chartType = value; this.OnAppearanceChanged(); }
		}

		/// <summary>The data source and how it is read.</summary>
		public DataAppearance Data
		{
			get { return this.data; }
		}

		/// <summary>The data source (as <see cref="DataAppearance.DataSource"/>); setting it binds the data.</summary>
		public object DataSource
		{
			get { return this.data.DataSource; }
			set { this.data.DataSource = value; this.data.DataBind(); }
		}

		/// <summary>The table of a DataSet data source; setting it binds the data again.</summary>
		public string DataMember
		{
			get { return this.data.DataMember; }
			set { this.data.DataMember = value; this.data.DataBind(); }
		}

		public TitleAppearance TitleTop { get { return this.titleTop; } }
		public TitleAppearance TitleBottom { get { return this.titleBottom; } }
		public TitleAppearance TitleLeft { get { return this.titleLeft; } }
		public TitleAppearance TitleRight { get { return this.titleRight; } }

		/// <summary>The legend (hidden by default).</summary>
		public LegendAppearance Legend
		{
			get { return this.legend; }
		}

		/// <summary>The colours of the series or slices.</summary>
		public ColorAppearance ColorModel
		{
			get { return this.colorModel; }
			set { this.colorModel = value; value.SetComponent( this ); this.OnAppearanceChanged(); }
		}

		/// <summary>The message shown when there is no data to chart.</summary>
		public string EmptyChartText
		{
			get { return this.emptyChartText; }
			set { this.emptyChartText = value ?? string.Empty; this.OnAppearanceChanged(); }
		}

		private void OnAppearanceChanged()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
		}

		internal static bool IsDrawn( ChartType type )
		{
			switch ( type )
			{
				case ChartType.ColumnChart: case ChartType.StackColumnChart: case ChartType.BarChart:
				case ChartType.LineChart: case ChartType.AreaChart: case ChartType.PieChart: case ChartType.DoughnutChart:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>The chart's root element: titles, legend and the plot area (or the empty-chart message).</summary>
	internal class ChartControlUIElement : ControlUIElementBase
	{
		internal ChartControlUIElement( UltraChart chart ) : base( chart, chart )
		{
		}

		internal UltraChart Chart
		{
			get { return (UltraChart)this.Control; }
		}

		protected override void PositionChildElements()
		{
			foreach ( UIElement old in this.ChildElements.ToArray() )
				old.Dispose();
			this.ChildElements.Clear();

			UltraChart chart = this.Chart;
			Rectangle rect = this.Rect;
			rect.Inflate( -4, -4 );
			int titleHeight = chart.Font.Height + 8;

			rect = this.AddTitle( chart.TitleTop, rect, DockStyle.Top, titleHeight );
			rect = this.AddTitle( chart.TitleBottom, rect, DockStyle.Bottom, titleHeight );
			rect = this.AddTitle( chart.TitleLeft, rect, DockStyle.Left, titleHeight );
			rect = this.AddTitle( chart.TitleRight, rect, DockStyle.Right, titleHeight );

			ChartData data = chart.Data.BoundData;
			string message = data.IsEmpty ? chart.EmptyChartText : !UltraChart.IsDrawn( chart.ChartType ) ? "The " + chart.ChartType + " is not drawn here." : null;
			if ( null != message )
			{
				TextUIElement text = new TextUIElement( this, message );
				text.Rect = rect;
				this.ChildElements.Add( text );
				return;
			}

			bool pie = chart.ChartType == ChartType.PieChart || chart.ChartType == ChartType.DoughnutChart;
			if ( chart.Legend.Visible )
			{
				string[] labels = pie ? data.Categories : data.Series;
				ChartLegendUIElement legend = new ChartLegendUIElement( this, labels );
				bool side = chart.Legend.Location == LegendLocation.Left || chart.Legend.Location == LegendLocation.Right;
				Size size = side ? new Size( Math.Min( rect.Width / 3, 110 ), rect.Height ) : new Size( rect.Width, chart.Font.Height + 8 );
				switch ( chart.Legend.Location )
				{
					case LegendLocation.Left: legend.Rect = new Rectangle( rect.X, rect.Y, size.Width, size.Height ); rect = Rectangle.FromLTRB( rect.X + size.Width, rect.Y, rect.Right, rect.Bottom ); break;
					case LegendLocation.Top: legend.Rect = new Rectangle( rect.X, rect.Y, size.Width, size.Height ); rect = Rectangle.FromLTRB( rect.X, rect.Y + size.Height, rect.Right, rect.Bottom ); break;
					case LegendLocation.Bottom: legend.Rect = new Rectangle( rect.X, rect.Bottom - size.Height, size.Width, size.Height ); rect = Rectangle.FromLTRB( rect.X, rect.Y, rect.Right, rect.Bottom - size.Height ); break;
					default: legend.Rect = new Rectangle( rect.Right - size.Width, rect.Y, size.Width, size.Height ); rect = Rectangle.FromLTRB( rect.X, rect.Y, rect.Right - size.Width, rect.Bottom ); break;
				}
				this.ChildElements.Add( legend );
			}

			ChartPlotAreaUIElement plot = new ChartPlotAreaUIElement( this, data );
			plot.Rect = rect;
			this.ChildElements.Add( plot );
		}

		private Rectangle AddTitle( TitleAppearance title, Rectangle rect, DockStyle side, int size )
		{
			if ( !title.IsShown )
				return rect;

			ChartTitleUIElement element = new ChartTitleUIElement( this, title, side == DockStyle.Left || side == DockStyle.Right );
			switch ( side )
			{
				case DockStyle.Top: element.Rect = new Rectangle( rect.X, rect.Y, rect.Width, size ); rect = Rectangle.FromLTRB( rect.X, rect.Y + size, rect.Right, rect.Bottom ); break;
				case DockStyle.Bottom: element.Rect = new Rectangle( rect.X, rect.Bottom - size, rect.Width, size ); rect = Rectangle.FromLTRB( rect.X, rect.Y, rect.Right, rect.Bottom - size ); break;
				case DockStyle.Left: element.Rect = new Rectangle( rect.X, rect.Y, size, rect.Height ); rect = Rectangle.FromLTRB( rect.X + size, rect.Y, rect.Right, rect.Bottom ); break;
				default: element.Rect = new Rectangle( rect.Right - size, rect.Y, size, rect.Height ); rect = Rectangle.FromLTRB( rect.X, rect.Y, rect.Right - size, rect.Bottom ); break;
			}
			this.ChildElements.Add( element );
			return rect;
		}
	}

	/// <summary>A title of the chart, its text centred (turned on its side at the left and right).</summary>
	internal class ChartTitleUIElement : UIElement
	{
		private readonly TitleAppearance title;
		private readonly bool vertical;

		internal ChartTitleUIElement( UIElement parent, TitleAppearance title, bool vertical ) : base( parent )
		{
			this.title = title;
			this.vertical = vertical;
		}

		internal TitleAppearance Title
		{
			get { return this.title; }
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Graphics g = drawParams.Graphics;
			using ( Font bold = null == this.title.Font ? new Font( this.Control.Font, FontStyle.Bold ) : null )
			using ( Brush brush = new SolidBrush( drawParams.TextColor ) )
			using ( StringFormat format = new StringFormat() )
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				Font font = this.title.Font ?? bold;
				Rectangle rect = this.Rect;
				if ( !this.vertical )
				{
					g.DrawString( this.title.Text, font, brush, rect, format );
					return;
				}

				GraphicsState state = g.Save();
				g.TranslateTransform( rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f );
				g.RotateTransform( -90 );
				g.DrawString( this.title.Text, font, brush, new RectangleF( -rect.Height / 2f, -rect.Width / 2f, rect.Height, rect.Width ), format );
				g.Restore( state );
			}
		}
	}

	/// <summary>The legend: a colour box and a label per series (per slice of a pie).</summary>
	internal class ChartLegendUIElement : UIElement
	{
		private readonly string[] labels;

		internal ChartLegendUIElement( UIElement parent, string[] labels ) : base( parent )
		{
			this.labels = labels;
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraChart chart = (UltraChart)this.Control;
			Rectangle rect = this.Rect;
			int line = chart.Font.Height + 4;
			bool across = rect.Width > rect.Height;
			int x = rect.X + 4, y = rect.Y + 4;
			for ( int i = 0; i < this.labels.Length; i++ )
			{
				using ( Brush brush = new SolidBrush( chart.ColorModel.GetColor( i, this.labels.Length ) ) )
					drawParams.Graphics.FillRectangle( brush, x, y + 2, line - 6, line - 6 );
				Size textSize = TextRenderer.MeasureText( this.labels[ i ], chart.Font );
				TextRenderer.DrawText( drawParams.Graphics, this.labels[ i ], chart.Font, new Point( x + line, y ), drawParams.TextColor, TextFormatFlags.NoPadding );
				if ( across )
					x += line + textSize.Width + 10;
				else
					y += line;
			}
		}
	}

	/// <summary>
	/// The plot area: for the column, bar, line and area charts the axes with the category and
	/// value labels and an element per value or series; for the pie and doughnut charts a slice per
	/// value of the first series; each with its data label where the chart type's texts give one.
	/// </summary>
	internal class ChartPlotAreaUIElement : UIElement
	{
		private readonly ChartData data;

		internal ChartPlotAreaUIElement( UIElement parent, ChartData data ) : base( parent )
		{
			this.data = data;
		}

		private UltraChart Chart
		{
			get { return (UltraChart)this.Control; }
		}

		private bool IsPie
		{
			get { return this.Chart.ChartType == ChartType.PieChart || this.Chart.ChartType == ChartType.DoughnutChart; }
		}

		/// <summary>The area inside the axes' labels.</summary>
		internal Rectangle PlotRect
		{
			get
			{
				Rectangle rect = this.Rect;
				if ( this.IsPie )
				{
					int size = Math.Max( 0, Math.Min( rect.Width, rect.Height ) - 8 );
					return new Rectangle( rect.X + ( rect.Width - size ) / 2, rect.Y + ( rect.Height - size ) / 2, size, size );
				}

				int labelHeight = this.Chart.Font.Height + 6;
				int labelWidth = this.Chart.ChartType == ChartType.BarChart ? 70 : 44;
				return Rectangle.FromLTRB( rect.X + labelWidth, rect.Y + 6, rect.Right - 10, rect.Bottom - labelHeight );
			}
		}

		/// <summary>The lowest and highest value the value axis shows.</summary>
		internal void GetRange( out double min, out double max )
		{
			bool stacked = this.Chart.ChartType == ChartType.StackColumnChart;
			min = double.MaxValue;
			max = double.MinValue;
			for ( int c = 0; c < this.data.Categories.Length; c++ )
			{
				double positive = 0, negative = 0;
				for ( int s = 0; s < this.data.Series.Length; s++ )
				{
					double v = this.data.Values[ s, c ];
					if ( double.IsNaN( v ) )
						continue;
					if ( stacked )
					{
						if ( v >= 0 ) positive += v; else negative += v;
					}
					else
					{
						min = Math.Min( min, v );
						max = Math.Max( max, v );
					}
				}
				if ( stacked )
				{
					min = Math.Min( min, negative );
					max = Math.Max( max, positive );
				}
			}

			if ( min > max )
				min = max = 0;
			if ( this.Chart.Data.ZeroAligned || stacked )
			{
				min = Math.Min( 0, min );
				max = Math.Max( 0, max );
			}
			if ( max == min )
				max = min + 1;
		}

		protected override void PositionChildElements()
		{
			foreach ( UIElement old in this.ChildElements.ToArray() )
				old.Dispose();
			this.ChildElements.Clear();

			UltraChart chart = this.Chart;
			Rectangle plot = this.PlotRect;
			int seriesCount = this.data.Series.Length, categoryCount = this.data.Categories.Length;

			if ( this.IsPie )
			{
				double total = 0;
				for ( int c = 0; c < categoryCount; c++ )
					total += PieValue( c );
				double start = -90;
				for ( int c = 0; c < categoryCount && total > 0; c++ )
				{
					double sweep = PieValue( c ) / total * 360;
					if ( sweep <= 0 )
						continue;
					ChartDataItemUIElement slice = new ChartDataItemUIElement( this, 0, c, chart.ColorModel.GetColor( c, categoryCount ) );
					slice.SetSlice( plot, start, sweep, chart.ChartType == ChartType.DoughnutChart );
					this.ChildElements.Add( slice );
					double middle = ( start + sweep / 2 ) * Math.PI / 180;
					Point at = new Point( plot.X + plot.Width / 2 + (int)( Math.Cos( middle ) * plot.Width / 3 ), plot.Y + plot.Height / 2 + (int)( Math.Sin( middle ) * plot.Height / 3 ) );
					this.AddDataLabel( 0, c, new Rectangle( at.X - 40, at.Y - chart.Font.Height / 2, 80, chart.Font.Height + 2 ) );
					start += sweep;
				}
				return;
			}

			double min, max;
			this.GetRange( out min, out max );
			ChartType type = chart.ChartType;
			bool horizontal = type == ChartType.BarChart;
			int extent = horizontal ? plot.Height : plot.Width;
			double band = (double)extent / Math.Max( 1, categoryCount );

			if ( type == ChartType.LineChart || type == ChartType.AreaChart )
			{
				for ( int s = 0; s < seriesCount; s++ )
				{
					ArrayList points = new ArrayList();
					for ( int c = 0; c < categoryCount; c++ )
					{
						double v = this.data.Values[ s, c ];
						if ( !double.IsNaN( v ) )
							points.Add( new PointF( (float)( plot.X + band * ( c + 0.5 ) ), ValueToY( plot, v, min, max ) ) );
					}
					ChartDataItemUIElement line = new ChartDataItemUIElement( this, s, -1, chart.ColorModel.GetColor( s, seriesCount ) );
					line.SetLine( (PointF[])points.ToArray( typeof( PointF ) ), type == ChartType.AreaChart ? ValueToY( plot, Math.Max( min, Math.Min( max, 0 ) ), min, max ) : float.NaN, plot );
					this.ChildElements.Add( line );
				}
				return;
			}

			bool stacked = type == ChartType.StackColumnChart;
			double gap = band * 0.2;
			double barWidth = stacked ? band - 2 * gap : ( band - 2 * gap ) / Math.Max( 1, seriesCount );
			for ( int c = 0; c < categoryCount; c++ )
			{
				double positive = 0, negative = 0;
				for ( int s = 0; s < seriesCount; s++ )
				{
					double v = this.data.Values[ s, c ];
					if ( double.IsNaN( v ) )
						continue;

					double from = 0, to = v;
					if ( stacked )
					{
						from = v >= 0 ? positive : negative;
						to = from + v;
						if ( v >= 0 ) positive = to; else negative = to;
					}

					double offset = band * c + gap + ( stacked ? 0 : barWidth * s );
					Rectangle bar;
					if ( horizontal )
					{
						float x1 = ValueToX( plot, Math.Max( min, Math.Min( from, to ) ), min, max ), x2 = ValueToX( plot, Math.Min( max, Math.Max( from, to ) ), min, max );
						bar = Rectangle.FromLTRB( (int)Math.Round( x1 ), (int)Math.Round( plot.Y + offset ), (int)Math.Round( x2 ), (int)Math.Round( plot.Y + offset + barWidth ) );
					}
					else
					{
						float y1 = ValueToY( plot, Math.Min( max, Math.Max( from, to ) ), min, max ), y2 = ValueToY( plot, Math.Max( min, Math.Min( from, to ) ), min, max );
						bar = Rectangle.FromLTRB( (int)Math.Round( plot.X + offset ), (int)Math.Round( y1 ), (int)Math.Round( plot.X + offset + barWidth ), (int)Math.Round( y2 ) );
					}

					ChartDataItemUIElement element = new ChartDataItemUIElement( this, s, c, chart.ColorModel.GetColor( s, seriesCount ) );
					element.Rect = bar;
					this.ChildElements.Add( element );
					int labelHeight = chart.Font.Height + 2;
					this.AddDataLabel( s, c, horizontal ? new Rectangle( bar.Right + 2, bar.Y + ( bar.Height - labelHeight ) / 2, 60, labelHeight ) : new Rectangle( bar.X + bar.Width / 2 - 30, bar.Y - labelHeight, 60, labelHeight ) );
				}
			}
		}

		/// <summary>
		/// The chart type's data label of a value (its visible chart text at the value's row and
		/// column, -2 standing for any), its format's tokens replaced by the value and its labels.
		/// </summary>
		private void AddDataLabel( int series, int category, Rectangle rect )
		{
			ChartTypeAppearance type = DVS.DigAndGetProperty( this.Chart.ChartType.ToString(), this.Chart ) as ChartTypeAppearance;
			if ( null == type )
				return;
			foreach ( ChartTextAppearance text in type.ChartText )
			{
				if ( !text.Visible || ( text.Row != -2 && text.Row != category ) || ( text.Column != -2 && text.Column != series ) )
					continue;
				double value = this.data.Values[ series, category ];
				string label = Regex.Replace( text.ItemFormatString, "<\\s*DATA_VALUE\\s*(:([^>]*))?\\s*>", m => value.ToString( m.Groups[2].Success ? m.Groups[2].Value : "0.##" ) );
				label = label.Replace( "<ROW_LABEL>", this.data.Categories[ category ] ).Replace( "<COLUMN_LABEL>", this.data.Series[ series ] );
				TextUIElement element = new TextUIElement( this, label );
				element.Rect = rect;
				this.ChildElements.Add( element );
				return;
			}
		}

		private double PieValue( int category )
		{
			double v = this.data.Values[ 0, category ];
			return double.IsNaN( v ) || v < 0 ? 0 : v;
		}

		private static float ValueToY( Rectangle plot, double value, double min, double max )
		{
			return (float)( plot.Bottom - ( value - min ) / ( max - min ) * plot.Height );
		}

		private static float ValueToX( Rectangle plot, double value, double min, double max )
		{
			return (float)( plot.X + ( value - min ) / ( max - min ) * plot.Width );
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>The axes, with the category labels along one and five value steps along the other.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.IsPie )
				return;

			UltraChart chart = this.Chart;
			Graphics g = drawParams.Graphics;
			Rectangle plot = this.PlotRect;
			bool horizontal = chart.ChartType == ChartType.BarChart;
			double min, max;
			this.GetRange( out min, out max );

			// The values run along Y (along X in a bar chart), the categories along the other axis.
			AxisAppearance valueAxis = horizontal ? chart.Axis.X : chart.Axis.Y, categoryAxis = horizontal ? chart.Axis.Y : chart.Axis.X;
			using ( Pen axis = new Pen( Color.Gray ) )
			using ( Pen grid = new Pen( valueAxis.MajorGridLines.Visible ? Color.Gainsboro : Color.Transparent ) )
			{
				for ( int i = 0; i <= 5 && valueAxis.Labels.Visible; i++ )
				{
					double value = min + ( max - min ) * i / 5;
					string label = value.ToString( "0.##" );
					if ( horizontal )
					{
						float x = ValueToX( plot, value, min, max );
						g.DrawLine( grid, x, plot.Y, x, plot.Bottom );
						TextRenderer.DrawText( g, label, chart.Font, new Rectangle( (int)x - 30, plot.Bottom + 2, 60, chart.Font.Height + 2 ), drawParams.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding );
					}
					else
					{
						float y = ValueToY( plot, value, min, max );
						g.DrawLine( grid, plot.X, y, plot.Right, y );
						TextRenderer.DrawText( g, label, chart.Font, new Rectangle( this.Rect.X, (int)y - chart.Font.Height / 2, plot.X - this.Rect.X - 4, chart.Font.Height + 2 ), drawParams.TextColor, TextFormatFlags.Right | TextFormatFlags.NoPadding );
					}
				}

				int count = this.data.Categories.Length;
				double band = (double)( horizontal ? plot.Height : plot.Width ) / Math.Max( 1, count );
				for ( int c = 0; c < count && categoryAxis.Labels.Visible; c++ )
				{
					if ( horizontal )
						TextRenderer.DrawText( g, this.data.Categories[ c ], chart.Font, new Rectangle( this.Rect.X, (int)( plot.Y + band * c ), plot.X - this.Rect.X - 4, (int)band ), drawParams.TextColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding );
					else
						TextRenderer.DrawText( g, this.data.Categories[ c ], chart.Font, new Rectangle( (int)( plot.X + band * c ), plot.Bottom + 2, (int)band, chart.Font.Height + 2 ), drawParams.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding );
				}

				if ( chart.Axis.Y.Visible )
					g.DrawLine( axis, plot.X, plot.Y, plot.X, plot.Bottom );
				if ( chart.Axis.X.Visible )
					g.DrawLine( axis, plot.X, plot.Bottom, plot.Right, plot.Bottom );
			}
		}
	}

	/// <summary>
	/// A value drawn: a column or bar (its rectangle), a pie slice, or a series' line or area.
	/// </summary>
	internal class ChartDataItemUIElement : UIElement
	{
		private readonly int series;
		private readonly int category;
		private readonly Color color;
		private Rectangle pieRect;
		private double startAngle, sweepAngle;
		private bool isSlice, isDoughnut;
		private PointF[] linePoints;
		private float areaBase = float.NaN;

		internal ChartDataItemUIElement( UIElement parent, int series, int category, Color color ) : base( parent )
		{
			this.series = series;
			this.category = category;
			this.color = color;
		}

		/// <summary>The series the element draws.</summary>
		internal int Series { get { return this.series; } }

		/// <summary>The category (row) of the value, or -1 for a whole series' line.</summary>
		internal int Category { get { return this.category; } }

		internal Color Color { get { return this.color; } }

		internal bool IsSlice { get { return this.isSlice; } }

		internal double SweepAngle { get { return this.sweepAngle; } }

		internal void SetSlice( Rectangle pieRect, double startAngle, double sweepAngle, bool doughnut )
		{
			this.isSlice = true;
			this.pieRect = pieRect;
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
			this.isDoughnut = doughnut;
			this.Rect = pieRect;
		}

		internal void SetLine( PointF[] points, float areaBase, Rectangle plot )
		{
			this.linePoints = points;
			this.areaBase = areaBase;
			this.Rect = plot;
		}

		/// <summary>A slice holds only the points within its angle (outside the doughnut's hole).</summary>
		public override bool Contains( Point point )
		{
			if ( !this.isSlice )
				return null == this.linePoints && base.Contains( point );

			double cx = this.pieRect.X + this.pieRect.Width / 2.0, cy = this.pieRect.Y + this.pieRect.Height / 2.0;
			double dx = point.X - cx, dy = point.Y - cy;
			double radius = this.pieRect.Width / 2.0, distance = Math.Sqrt( dx * dx + dy * dy );
			if ( distance > radius || ( this.isDoughnut && distance < radius / 2 ) )
				return false;

			double angle = Math.Atan2( dy, dx ) * 180 / Math.PI;
			double from = ( ( angle - this.startAngle ) % 360 + 360 ) % 360;
			return from < this.sweepAngle;
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Graphics g = drawParams.Graphics;
			SmoothingMode mode = g.SmoothingMode;
			using ( Brush brush = new SolidBrush( this.color ) )
			using ( Pen pen = new Pen( this.color, 2 ) )
			using ( Pen outline = new Pen( Color.White ) )
			{
				if ( this.isSlice )
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillPie( brush, this.pieRect, (float)this.startAngle, (float)this.sweepAngle );
					g.DrawPie( outline, this.pieRect, (float)this.startAngle, (float)this.sweepAngle );
					if ( this.isDoughnut )
					{
						Rectangle hole = this.pieRect;
						hole.Inflate( -this.pieRect.Width / 4, -this.pieRect.Height / 4 );
						using ( Brush back = new SolidBrush( this.Control.BackColor ) )
							g.FillEllipse( back, hole );
					}
				}
				else if ( null != this.linePoints )
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					if ( !float.IsNaN( this.areaBase ) && this.linePoints.Length > 1 )
					{
						PointF[] area = new PointF[ this.linePoints.Length + 2 ];
						this.linePoints.CopyTo( area, 0 );
						area[ area.Length - 2 ] = new PointF( this.linePoints[ this.linePoints.Length - 1 ].X, this.areaBase );
						area[ area.Length - 1 ] = new PointF( this.linePoints[ 0 ].X, this.areaBase );
						using ( Brush fill = new SolidBrush( Color.FromArgb( 160, this.color ) ) )
							g.FillPolygon( fill, area );
					}
					if ( this.linePoints.Length > 1 )
						g.DrawLines( pen, this.linePoints );
					foreach ( PointF p in this.linePoints )
						g.FillEllipse( brush, p.X - 3, p.Y - 3, 6, 6 );
				}
				else
					g.FillRectangle( brush, this.Rect );
			}
			g.SmoothingMode = mode;
		}
	}
}
