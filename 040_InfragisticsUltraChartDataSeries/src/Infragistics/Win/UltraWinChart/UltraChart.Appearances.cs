using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Providers;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// The chart's appearance objects the chart designer sets (axes, chart types' texts and labels,
	/// tooltips, border, composite layers) and the saving and loading of its settings as XML
	/// (a layout or a preset).
	/// </summary>
	public partial class UltraChart
	{
		// The settings a layout or preset holds, by their property paths.
		private static readonly string[] SavedProperties = new string[] {
			"ChartType", "EmptyChartText",
			"TitleTop.Text", "TitleBottom.Text", "TitleLeft.Text", "TitleRight.Text",
			"Legend.Visible", "Legend.Location",
			"Data.SwapRowsAndColumns", "Data.ZeroAligned", "Data.UseRowLabelsColumn", "Data.RowLabelsColumn",
			"ColorModel.ModelStyle", "ColorModel.Scaling", "ColorModel.ColorBegin", "ColorModel.ColorEnd",
			"Axis.X.Labels.ItemFormatString", "Axis.Y.Labels.ItemFormatString", "Axis.Z.Labels.ItemFormatString",
			"Axis.X2.Labels.ItemFormatString", "Axis.Y2.Labels.ItemFormatString", "Axis.Z2.Labels.ItemFormatString",
			"Axis.X.MajorGridLines.Visible", "Axis.Y.MajorGridLines.Visible", "Axis.X.MinorGridLines.Visible", "Axis.Y.MinorGridLines.Visible",
			"PieChart.Labels.FormatString", "PieChart3D.Labels.FormatString", "DoughnutChart.Labels.FormatString",
			"Tooltips.Display", "EnableCrossHair", "Border.CornerRadius" };

		// The chart types holding texts, by their property names.
		private static readonly string[] ChartTextOwners = new string[] {
			"ColumnChart", "BarChart", "AreaChart", "LineChart", "PieChart", "BubbleChart", "ScatterChart", "HeatMapChart", "PieChart3D", "DoughnutChart" };

		private ChartGridAppearance axis;
		private CompositeChartAppearance compositeChart;
		private TooltipsAppearance tooltips;
		private BorderAppearance border;
		private ChartTypeAppearance columnChart, barChart, areaChart, lineChart, bubbleChart, scatterChart, heatMapChart;
		private PieChartAppearance pieChart, pieChart3D, doughnutChart;
		private bool enableCrossHair;

		private void InitializeAppearances()
		{
			this.axis = new ChartGridAppearance( this );
			this.compositeChart = new CompositeChartAppearance();
			this.tooltips = new TooltipsAppearance();
			this.border = new BorderAppearance();
			this.columnChart = new ChartTypeAppearance( this );
			this.barChart = new ChartTypeAppearance( this );
			this.areaChart = new ChartTypeAppearance( this );
			this.lineChart = new ChartTypeAppearance( this );
			this.bubbleChart = new ChartTypeAppearance( this );
			this.scatterChart = new ChartTypeAppearance( this );
			this.heatMapChart = new ChartTypeAppearance( this );
			this.pieChart = new PieChartAppearance( this );
			this.pieChart3D = new PieChartAppearance( this );
			this.doughnutChart = new PieChartAppearance( this );
		}

		public ChartGridAppearance Axis { get { return this.axis; } }
		public CompositeChartAppearance CompositeChart { get { return this.compositeChart; } }
		public TooltipsAppearance Tooltips { get { return this.tooltips; } }
		public BorderAppearance Border { get { return this.border; } }
		public ChartTypeAppearance ColumnChart { get { return this.columnChart; } }
		public ChartTypeAppearance BarChart { get { return this.barChart; } }
		public ChartTypeAppearance AreaChart { get { return this.areaChart; } }
		public ChartTypeAppearance LineChart { get { return this.lineChart; } }
		public ChartTypeAppearance BubbleChart { get { return this.bubbleChart; } }
		public ChartTypeAppearance ScatterChart { get { return this.scatterChart; } }
		public ChartTypeAppearance HeatMapChart { get { return this.heatMapChart; } }
		public PieChartAppearance PieChart { get { return this.pieChart; } }
		public PieChartAppearance PieChart3D { get { return this.pieChart3D; } }
		public PieChartAppearance DoughnutChart { get { return this.doughnutChart; } }

		/// <summary>True: a cross hair follows the mouse over the plot area.</summary>
		public bool EnableCrossHair
		{
			get { return this.enableCrossHair; }
			set { this.enableCrossHair = value; }
		}

		void IChartComponent.Invalidate( CacheLevel level )
		{
			this.OnAppearanceChanged();
		}

		/// <summary>Writes the chart's settings (of chart, an UltraChart) as XML.</summary>
		public void SaveLayout( object chart, TextWriter writer )
		{
			((UltraChart)chart).Save( writer, "Layout", null, null );
		}

		/// <summary>Reads settings written by <see cref="SaveLayout"/> into chart (an UltraChart).</summary>
		public void LoadLayout( object chart, XmlReader reader )
		{
			((UltraChart)chart).Load( reader, true );
		}

		/// <summary>Writes the chart's settings as a named preset.</summary>
		public void SavePreset( TextWriter writer, string name, string description, PresetType type )
		{
			this.Save( writer, "Preset", name, description );
		}

		/// <summary>Reads a preset written by <see cref="SavePreset"/>; overwrite replaces the chart types' texts.</summary>
		public void LoadPreset( TextReader reader, bool overwrite )
		{
			this.Load( new XmlTextReader( reader ), overwrite );
		}

		private void Save( TextWriter writer, string kind, string name, string description )
		{
			XmlTextWriter xml = new XmlTextWriter( writer );
			xml.WriteStartElement( kind );
			if ( null != name )
				xml.WriteAttributeString( "Name", name );
			if ( null != description )
				xml.WriteAttributeString( "Description", description );
			foreach ( string path in SavedProperties )
			{
				object value = DVS.DigAndGetProperty( path, this );
				xml.WriteStartElement( "Property" );
				xml.WriteAttributeString( "Path", path );
				xml.WriteAttributeString( "Value", TypeDescriptor.GetConverter( value.GetType() ).ConvertToInvariantString( value ) );
				xml.WriteEndElement();
			}
			foreach ( string owner in ChartTextOwners )
				foreach ( ChartTextAppearance text in ((ChartTypeAppearance)DVS.DigAndGetProperty( owner, this )).ChartText )
				{
					xml.WriteStartElement( "ChartText" );
					xml.WriteAttributeString( "Owner", owner );
					xml.WriteAttributeString( "Row", text.Row.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
					xml.WriteAttributeString( "Column", text.Column.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
					xml.WriteAttributeString( "ItemFormatString", text.ItemFormatString );
					xml.WriteAttributeString( "Visible", text.Visible ? "true" : "false" );
					xml.WriteEndElement();
				}
			xml.WriteEndElement();
			xml.Flush();
		}

		private void Load( XmlReader reader, bool overwrite )
		{
			XmlDocument document = new XmlDocument();
			document.Load( reader );
			if ( overwrite )
				foreach ( string owner in ChartTextOwners )
					((ChartTypeAppearance)DVS.DigAndGetProperty( owner, this )).ChartText.Clear();
			foreach ( XmlElement element in document.DocumentElement.ChildNodes )
			{
				if ( element.Name == "Property" )
				{
					string path = element.GetAttribute( "Path" );
					Type type = DVS.DigAndGetProperty( path, this ).GetType();
					DVS.DigAndSetProperty( path, this, TypeDescriptor.GetConverter( type ).ConvertFromInvariantString( element.GetAttribute( "Value" ) ) );
					continue;
				}
				ChartTextAppearance text = new ChartTextAppearance();
				text.SetComponent( this );
				text.Row = int.Parse( element.GetAttribute( "Row" ), System.Globalization.CultureInfo.InvariantCulture );
				text.Column = int.Parse( element.GetAttribute( "Column" ), System.Globalization.CultureInfo.InvariantCulture );
				text.ItemFormatString = element.GetAttribute( "ItemFormatString" );
				text.Visible = element.GetAttribute( "Visible" ) == "true";
				((ChartTypeAppearance)DVS.DigAndGetProperty( element.GetAttribute( "Owner" ), this )).ChartText.Add( text );
			}
			this.OnAppearanceChanged();
		}
	}

	/// <summary>When the chart shows tooltips over its data items.</summary>
	public class TooltipsAppearance
	{
		private TooltipDisplay display = TooltipDisplay.MouseMove;

		public TooltipDisplay Display
		{
			get { return this.display; }
			set { this.display = value; }
		}
	}

	/// <summary>The chart's border.</summary>
	public class BorderAppearance
	{
		private int cornerRadius;

		public int CornerRadius
		{
			get { return this.cornerRadius; }
			set { this.cornerRadius = value; }
		}
	}
}
