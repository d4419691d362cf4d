/*
 * Bridges a chart being edited in a designer and an internal preview chart, ultraChart1, shown in
 * a tabbed wizard pane. Assigning Component copies the edited chart's layout, margins, axis
 * visibility, legend, composite items, color model and tooltip settings into the preview. It also
 * loads the wizard's list boxes, check boxes and title editors from that preview. ApplySettings
 * runs the reverse path: it saves the preview as a preset, loads that preset into the edited
 * chart, then writes margins, axis visibility, tooltip, crosshair and data binding directly.
 * Component must be set before ApplySettings does anything, and the edited chart is reached only
 * through IChartComponent property paths and reflection, so both Win and Web chart types can be
 * handled.
 */
namespace Infragistics.UltraChart.Design 
{
	using System;
	using System.IO;
	using System.Drawing;
	using Infragistics.Win.UltraWinChart;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.Win.UltraWinTabControl;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Xml;

	/// <summary>
	/// Summary description for ChartWizardPane.
	/// </summary>
	[ToolboxItem(false)]
	public partial class ChartWizardPane 
		: System.Windows.Forms.UserControl
	{
		#region Private Data

		private UltraTabControl axisWizardTabControl;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl ultraTabPageControl1;
		private UltraTabPageControl ultraTabPageControl2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage charttype;
		private System.Windows.Forms.TabPage chartdata;
		private System.Windows.Forms.TabPage charttitle;
		private System.Windows.Forms.TabPage colormodel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel10;
		private NewLabelControl newLabelControl1;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.Panel panel19;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Panel panel20;
		private RoundBorderListBox listBox1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Panel panel21;
		private System.Windows.Forms.Panel panel22;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel panel24;
		private NewLabelControl newLabelControl2;
		private TitleWithFont titleWithFont1;
		private TitleWithFont titleWithFont2;
		private TitleWithFont titleWithFont3;
		private TitleWithFont titleWithFont4;
		private NewLabelControl newLabelControl3;
		private NewLabelControl newLabelControl4;
		private NewLabelControl newLabelControl5;
		private System.Windows.Forms.Panel panel25;
		private System.Windows.Forms.Panel panel26;
		private System.Windows.Forms.Panel panel27;
		private System.Windows.Forms.Panel panel28;
		private System.Windows.Forms.Panel panel23;
		private System.Windows.Forms.Panel panel29;
		private System.Windows.Forms.Panel panel30;
		private System.Windows.Forms.Panel panel31;
		private System.Windows.Forms.Panel panel32;
		private System.Windows.Forms.Panel panel33;
		private System.Windows.Forms.Panel panel34;
		private System.Windows.Forms.Panel panel35;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Panel panel36;
		private RoundBorderListBox listBox2;
		private NewLabelControl newLabelControl6;
		private NewLabelControl newLabelControl7;
		private NewLabelControl newLabelControl8;
		private NewLabelControl newLabelControl9;
		private System.Windows.Forms.TabPage axes;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Splitter splitter7;
		private System.Windows.Forms.Panel panel41;
		private System.Windows.Forms.Panel panel42;
		private System.Windows.Forms.Panel panel43;
		private System.Windows.Forms.Splitter splitter8;
		private System.Windows.Forms.Panel panel44;
		private System.Windows.Forms.Panel panel45;
		private System.Windows.Forms.Panel panel46;
		private System.Windows.Forms.Panel panel47;
		private System.Windows.Forms.Panel panel48;
		private NewLabelControl newLabelControl12;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private NewLabelControl newLabelControl13;
		private System.Windows.Forms.Panel panel54;
		private System.Windows.Forms.Panel panel55;
		private System.Windows.Forms.Panel panel56;
		private System.Windows.Forms.Panel panel57;
		private System.Windows.Forms.Panel panel58;
		private System.Windows.Forms.Splitter splitter9;
		private System.Windows.Forms.Panel panel60;
		private System.Windows.Forms.Panel panel61;
		private System.Windows.Forms.Panel panel62;
		private System.Windows.Forms.Panel panel59;
		private System.Windows.Forms.CheckBox showLegend;
		private NewLabelControl newLabelControl14;
		private Infragistics.UltraChart.Resources.Editor.GridControl gridControl1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Panel panel63;
		private System.Windows.Forms.Panel panel64;
		private System.Windows.Forms.Splitter splitter12;
		private System.Windows.Forms.Panel panel65;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.Misc.UltraButton cmdUnbindFromDataSource2;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Splitter splitter5;
		private RoundBorderListBox listBox3;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox3;
		private RoundRectGroupBox roundRectGroupBox2;
		private RoundRectTextBox roundRectTextBox1;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker1;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker2;
		private RoundBorderListBox listBox4;
		private NumericUpDown numericUpDown1;
		private Label label2;
		private RoundRectGroupBox roundRectGroupBox3;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private RoundRectGroupBox roundRectGroupBox4;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private Panel panel37;
		private Panel panel38;
		/// <summary>
		/// The chart being edited. It is kept as object because it may be a Win or a Web chart
		/// type, and its members are reached through IChartComponent casts or reflection by name.
		/// It stays null until the Component setter receives a non-null value, and ApplySettings
		/// does nothing while it is null.
		/// </summary>
		private object _Component	=	null;
		/// <summary>
		/// Property wrapper shown in propertyGrid1 for Win charts and null for Web charts. Being
		/// null also makes ApplySettings skip copying DataSource and DataMember.
		/// </summary>
		private IPropPack _IPropPack = null;
		private PictureBox pictureBox7;
		private PictureBox pictureBox15;
		private Label label6;
		private PictureBox pictureBox16;
		private TabPage datalabels;
		private TabPage legend;
		/// <summary>
		/// The edited chart's tooltip display mode, saved by the Component setter because the
		/// preview's tooltips are then forced to Never. ApplySettings writes this saved value back
		/// to the component.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.TooltipDisplay tooltipDisplay;

		private ChartWizard _WizardForm;

		private Box b1,b2,b3;
		private AxisSettings[][] mAxesName;
		private Infragistics.UltraChart.Resources.Appearance.PaintElement _TextPropBarPE = null;
		private Brush br;
		TileSkin chartImages;
		ChartAppearance appearanceUnderobservation;
		/// <summary>
		/// Case-insensitive patterns, built once per pane from the DataPoint custom format
		/// constants for data values, row labels, column labels and percentages.
		/// </summary>
		private Regex datValFormat=new Regex(Infragistics.UltraChart.Shared.Styles.DataPoint.CUSTOM_FORMAT_NAME,RegexOptions.IgnoreCase);
		Regex rowLabelFormat=new Regex(Infragistics.UltraChart.Shared.Styles.DataPoint.CUSTOM_FORMAT_ROW_LABEL,RegexOptions.IgnoreCase);
		Regex colLabelFormat=new Regex(Infragistics.UltraChart.Shared.Styles.DataPoint.CUSTOM_FORMAT_COL_LABEL,RegexOptions.IgnoreCase);
		Regex percentFormat=new Regex(Infragistics.UltraChart.Shared.Styles.DataPoint.CUSTOM_FORMAT_PERCENT,RegexOptions.IgnoreCase);
		#endregion

		#region Component

		/// <summary>
		/// Forwards to the Site of propertyGrid1, so the design site assigned to the pane becomes
		/// the property grid's site. Hidden from designer serialization because it only matters at
		/// design time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISite DesignSite
		{
			get
			{
				return ((System.ComponentModel.Component)propertyGrid1).Site;
			}
			set
			{
				((System.ComponentModel.Component)propertyGrid1).Site	=	value;
			}
		}

		/// <summary>
		/// Setting a non-null value loads the whole pane from that chart. Null is ignored and
		/// leaves the previous component in place.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Component 
		{
			get 
			{ 
				return _Component; 
			}
			set 
			{
				#region Checks 

				if(value == null)
					return;

				#endregion

				_Component	=	value;


				// Empties the ChartText collections of all eight chart-type appearances on the
				// preview before the new layout is loaded into it. ApplySettings clears the same
				// eight collections on the edited component.
				this.ultraChart1.ColumnChart.ChartText.Clear();
				this.ultraChart1.BarChart.ChartText.Clear();
				this.ultraChart1.AreaChart.ChartText.Clear();
				this.ultraChart1.LineChart.ChartText.Clear();
				this.ultraChart1.PieChart.ChartText.Clear();
				this.ultraChart1.BubbleChart.ChartText.Clear();
				this.ultraChart1.ScatterChart.ChartText.Clear();
                this.ultraChart1.HeatMapChart.ChartText.Clear();

				#region Determine M Version Or A Version

				// Web chart types are recognised only by a namespace ending in UltraWebChart, and
				// any other type is treated as a Win chart. Web charts get no property pack and
				// panel37 is hidden. Win charts get a WinPropPack wrapping the component, shown in
				// propertyGrid1 with panel37 visible, and _WinComponent records which branch ran.
				if(value.GetType().Namespace.EndsWith("UltraWebChart"))
				{
					_IPropPack						=	null;
					this.panel37.Visible = false;
					_WinComponent					=	false;
                    this.label1.Text = SR.GetString("DS_DataSource_Text1_Web");
				}
				else
				{
					_IPropPack						=	new WinPropPack((System.ComponentModel.IComponent)_Component);
					((PropertyGrid)propertyGrid1).SelectedObject
						=	_IPropPack;
					this.panel37.Visible = true;
					_WinComponent					=	true;
                    this.label1.Text = SR.GetString("DS_DataSource_Text1");
				}


				#endregion


				#region Sets Chart To Active

				// Copies the edited chart into the preview by serialising it to a string with the
				// component's own SaveLayout and reading that string back through
				// ultraChart1.LoadLayout. The lookup asks for exactly the (object, TextWriter)
				// overload, and the component passes itself as the first argument.
				System.IO.StringWriter strWriter = new System.IO.StringWriter();

				System.Reflection.MethodInfo m = _Component.GetType().GetMethod("SaveLayout", new System.Type[]{typeof(object), typeof(System.IO.TextWriter)});
			
				m.Invoke(_Component, System.Reflection.BindingFlags.InvokeMethod, 
					null, 
					new Object[]{_Component, strWriter}, 
					System.Globalization.CultureInfo.CurrentCulture);

				string layout = "";
				layout = strWriter.GetStringBuilder().ToString();

				//This is the way we can load the chart only.
				System.IO.StringReader reader = new System.IO.StringReader(layout);
				ultraChart1.LoadLayout(ultraChart1, new System.Xml.XmlTextReader(reader));

				#endregion


				// Margins and axis visibility for all six axes (X, Y, Z, X2, Y2, Z2) are then
				// copied property by property from the component. SetMargins and SetAxisVisibility
				// copy them back in ApplySettings.
				GetMargins(this._Component as IChartComponent, this.ultraChart1);
				GetAxisVisibility(this._Component as IChartComponent, this.ultraChart1);

				#region Chart Type

				// Extended chart types leave the chart type list unchanged. Otherwise the enum
				// value is used directly as the list index, so the list items must follow the
				// ChartType value order; for example, a chart type with value 3 selects the fourth
				// item. freezeChartType is raised only around this assignment, so code that checks
				// it can tell the change came from loading.
				if(ultraChart1.ChartType != Infragistics.UltraChart.Shared.Styles.ChartType.ChartExtended)
				{
					freezeChartType = true;
					((ListControl)listBox1.L).SelectedIndex	= (int)ultraChart1.ChartType;
					freezeChartType = false;
				}

				#endregion	

				#region Color Model

				((ListControl)listBox2.L).SelectedIndex	=	(int)ultraChart1.ColorModel.ModelStyle;
				((ListControl)listBox3.L).SelectedIndex	=	(int)ultraChart1.ColorModel.Scaling;

				#endregion

				#region Chart Title

				((ListControl)listBox4.L).SelectedIndex	=	0;

				// The four edge-title editors are bound to the preview chart's title objects,
				// which were just filled by the layout load.
				titleWithFont1.SelectedObject			=	ultraChart1.TitleTop;
				titleWithFont2.SelectedObject			=	ultraChart1.TitleBottom;
				titleWithFont3.SelectedObject			=	ultraChart1.TitleLeft;
				titleWithFont4.SelectedObject			=	ultraChart1.TitleRight;

				#endregion

				#region Chart Data

				((CheckBox)checkBox1).Checked			=	ultraChart1.Data.SwapRowsAndColumns;
				((CheckBox)checkBox2).Checked			=	ultraChart1.Data.ZeroAligned;
				((CheckBox)checkBox4).Checked			=	ultraChart1.Data.UseRowLabelsColumn;
				// RowLabelsColumn is assigned to the NumericUpDown as is. A value outside the
				// control's Minimum and Maximum makes NumericUpDown throw
				// ArgumentOutOfRangeException.
				this.numericUpDown1.Value					=	ultraChart1.Data.RowLabelsColumn;

				// DatApp receives the edited component itself rather than the preview.
				this.DatApp.SetComponent((IChartComponent)_Component);

				#endregion

				#region Legend

				// Legend visibility and location are read from the component by property path and
				// unboxed, so these paths must return a bool and a LegendLocation.
				showLegend.Checked = (bool)((IChartComponent)_Component).GetProperty("Legend.Visible");
				Infragistics.UltraChart.Shared.Styles.LegendLocation l =
					(Infragistics.UltraChart.Shared.Styles.LegendLocation)((IChartComponent)_Component).GetProperty("Legend.Location");

				// All four location buttons are cleared first, so a location not handled below
				// leaves none checked. The mapping is: button 1 Left, 2 Right, 3 Top, 4 Bottom.
				radioButton1.Checked = radioButton2.Checked = radioButton3.Checked = radioButton4.Checked = false;
				switch(l)
				{
					case Infragistics.UltraChart.Shared.Styles.LegendLocation.Left:
						radioButton1.Checked = true;
						break;
					case Infragistics.UltraChart.Shared.Styles.LegendLocation.Right:
						radioButton2.Checked = true;
						break;
					case Infragistics.UltraChart.Shared.Styles.LegendLocation.Bottom:
						radioButton4.Checked = true;
						break;
					case Infragistics.UltraChart.Shared.Styles.LegendLocation.Top:
						radioButton3.Checked = true;
						break;
					default:
						break;
				}

				// The preview's composite chart areas, layers, legends and series are each cleared
				// and refilled, in order, with the items of the component's composite appearance.
				// This way the preview holds the component's items rather than entries left from
				// an earlier load.
				CompositeChartAppearance cca = 
					(CompositeChartAppearance)((IChartComponent)_Component).GetChartAppearance(
						ChartAppearanceTypes.Composite);

				ultraChart1.CompositeChart.ChartAreas.Clear();
				foreach(Infragistics.UltraChart.Resources.Appearance.ChartArea ca in cca.ChartAreas)
					ultraChart1.CompositeChart.ChartAreas.Add(ca);

				ultraChart1.CompositeChart.ChartLayers.Clear();
				foreach(Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance cla in cca.ChartLayers)
					ultraChart1.CompositeChart.ChartLayers.Add(cla);

				ultraChart1.CompositeChart.Legends.Clear();
				foreach(Infragistics.UltraChart.Resources.Appearance.CompositeLegend cl in cca.Legends)
					ultraChart1.CompositeChart.Legends.Add(cl);

				ultraChart1.CompositeChart.Series.Clear();
				foreach(Infragistics.UltraChart.Data.Series.ISeries isr in cca.Series)
					ultraChart1.CompositeChart.Series.Add(isr);

				// Both values are stored before the lines below switch them off on the preview.
				// ApplySettings writes these stored values back to the component, not the
				// preview's forced-off ones.
				this.tooltipDisplay = (Infragistics.UltraChart.Shared.Styles.TooltipDisplay)
					((IChartComponent)_Component).GetProperty("Tooltips.Display");

				this.enableCrossHair = (bool)((IChartComponent)_Component).GetProperty("EnableCrossHair");

				// force tool tips off so that we don't have the tooltip text coming up while navigating through our
				// spin buttons or textboxes...
				ultraChart1.Tooltips.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never;
				ultraChart1.EnableCrossHair = false;

				UpdateFormatString();
				#endregion

				// The component's ColorModel is read by reflection, tied to the component with
				// SetComponent, and then assigned as the preview's color model.
				ColorAppearance ca2 = (ColorAppearance)_Component.GetType().InvokeMember(
					"ColorModel",  System.Reflection.BindingFlags.GetProperty, null, _Component, null); 
				ca2.SetComponent((IChartComponent)_Component);
				ultraChart1.ColorModel = ca2;
				

				// Runs last, after every preview property above has been loaded.
				UpdateCheckboxes();
			}
		}

		/// <summary>
		/// Copies the margin appearance of each of the six axes from the component onto the preview
		/// chart's axes. Either argument being null makes this a no-op, and a property path that
		/// does not return an AxisMarginAppearance fails the cast.
		/// </summary>
		private void GetMargins(IChartComponent chartComponent, UltraChart chart)
		{
			if(chart == null || chartComponent == null)
				return;

			ChartGridAppearance temp = chart.Axis;
			temp.X.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.X.Margin");
			temp.Y.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Y.Margin");
			temp.Z.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Z.Margin");

			temp.X2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.X2.Margin");
			temp.Y2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Y2.Margin");
			temp.Z2.Margin = (AxisMarginAppearance)chartComponent.GetProperty("Axis.Z2.Margin");
		}

		/// <summary>
		/// Same pattern as GetMargins, applied to the Visible flag of each of the six axes, with
		/// each value unboxed to bool.
		/// </summary>
		private void GetAxisVisibility(IChartComponent chartComponent, UltraChart chart)
		{
			if(chart == null || chartComponent == null)
				return;

			ChartGridAppearance temp = chart.Axis;
			temp.X.Visible = (bool)chartComponent.GetProperty("Axis.X.Visible");
			temp.Y.Visible = (bool)chartComponent.GetProperty("Axis.Y.Visible");
			temp.Z.Visible = (bool)chartComponent.GetProperty("Axis.Z.Visible");

			temp.X2.Visible = (bool)chartComponent.GetProperty("Axis.X2.Visible");
			temp.Y2.Visible = (bool)chartComponent.GetProperty("Axis.Y2.Visible");
			temp.Z2.Visible = (bool)chartComponent.GetProperty("Axis.Z2.Visible");
		}

		/// <summary>
		/// Reverse of GetAxisVisibility: writes the preview's six axis Visible flags back to the
		/// component by property path. It is a no-op when either argument is null.
		/// </summary>
		private void SetAxisVisibility(IChartComponent chartComponent, UltraChart chart)
		{
			if(chart == null || chartComponent == null)
				return;

			ChartGridAppearance temp = chart.Axis;
			chartComponent.SetProperty("Axis.X.Visible",  temp.X.Visible);
			chartComponent.SetProperty("Axis.Y.Visible",  temp.Y.Visible);
			chartComponent.SetProperty("Axis.Z.Visible",  temp.Z.Visible);

			chartComponent.SetProperty("Axis.X2.Visible",  temp.X2.Visible);
			chartComponent.SetProperty("Axis.Y2.Visible",  temp.Y2.Visible);
			chartComponent.SetProperty("Axis.Z2.Visible",  temp.Z2.Visible);
		}

		/// <summary>
		/// Reverse of GetMargins: writes the preview's six axis margin appearances back to the
		/// component. It is a no-op when either argument is null.
		/// </summary>
		private void SetMargins(IChartComponent chartComponent, UltraChart chart)
		{
			if(chart == null || chartComponent == null)
				return;
			ChartGridAppearance temp = chart.Axis;
			chartComponent.SetProperty("Axis.X.Margin", temp.X.Margin);
			chartComponent.SetProperty("Axis.Y.Margin", temp.Y.Margin);
			chartComponent.SetProperty("Axis.Z.Margin", temp.Z.Margin);

			chartComponent.SetProperty("Axis.X2.Margin", temp.X2.Margin);
			chartComponent.SetProperty("Axis.Y2.Margin", temp.Y2.Margin);
			chartComponent.SetProperty("Axis.Z2.Margin", temp.Z2.Margin);
		}

		/// <summary>
		/// Pushes the preview chart's state into the edited component, and does nothing until
		/// Component has been set. Order matters here. Text collections are cleared first, then the
		/// preview is saved as a preset and loaded into the component. Only after that are margins,
		/// axis visibility, tooltips, crosshair and data binding written, so those writes come
		/// after anything the preset load sets.
		/// </summary>
		public void ApplySettings()
		{
			if(_Component == null)
				return;


			// Fetches the ChartText collection of each of the eight chart-type appearances on the
			// component, in the same order the setter clears them on the preview. Each one that is
			// not null is then cleared, and a path returning anything other than a
			// ChartTextCollection fails the cast.
			Infragistics.UltraChart.Resources.Appearance.ChartTextCollection [] all = new ChartTextCollection[8];

			all[0] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("ColumnChart.ChartText");
			all[1] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("BarChart.ChartText");
			all[2] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("AreaChart.ChartText");
			all[3] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("LineChart.ChartText");
			all[4] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("PieChart.ChartText");
			all[5] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("BubbleChart.ChartText");
			all[6] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
				((IChartComponent)_Component).GetProperty("ScatterChart.ChartText");
            all[7] = (Infragistics.UltraChart.Resources.Appearance.ChartTextCollection)
                ((IChartComponent)_Component).GetProperty("HeatMapChart.ChartText");

			int idx = 0;

			for (idx=0;idx<all.Length;idx++)
				if (all[idx]!=null)
					all[idx].Clear();


			// The preview is written into a string as a preset covering everything
			// (PresetType.All). The component then reads that string through its
			// LoadPreset(TextReader, bool) overload, found by reflection, with true passed as the
			// flag.
			System.IO.StringWriter strWriter = new System.IO.StringWriter();
			
			
			//to get the updated gradients, we need to either assign them or save "the layout" to a XmlTextWriter
			#region Mod to not use "SaveLayout"
			ultraChart1.SavePreset(strWriter,"DesignerGenerated","Designer Generated Preset",PresetType.All);

			string layout = "";
			layout = strWriter.GetStringBuilder().ToString();

			System.IO.StringReader reader = new System.IO.StringReader(layout);

			//loads preset, overrides attached resource
			System.Reflection.MethodInfo m 
				= _Component.GetType().GetMethod("LoadPreset", new System.Type[]{typeof(System.IO.TextReader),typeof(bool)});
			m.Invoke(_Component, System.Reflection.BindingFlags.InvokeMethod, 
				null, 
				new Object[]{reader,true}, 
				System.Globalization.CultureInfo.CurrentCulture);
			#endregion
	
			IChartComponent comp = (IChartComponent)_Component;
			SetMargins(comp, this.ultraChart1);
			SetAxisVisibility(comp, this.ultraChart1);
			// tooltipDisplay and enableCrossHair hold the values read in the Component setter,
			// because the preview's own tooltips and crosshair were forced off there.
			comp.SetProperty("Tooltips.Display", tooltipDisplay);
			comp.SetProperty("EnableCrossHair", this.enableCrossHair);

			// Only Win charts get a property pack, so the DataSource and DataMember chosen in the
			// property grid are set on the component by reflection only in that case. Web charts
			// keep whatever binding they had.
			if (_Component!=null && _IPropPack!=null)
			{
				_Component.GetType().InvokeMember("DataSource", BindingFlags.SetProperty,null,_Component,
				new object[]{_IPropPack.DataSource});
								
				_Component.GetType().InvokeMember("DataMember",  BindingFlags.SetProperty, null, _Component,
					new object[]{_IPropPack.DataMember});
			}
			
		}

		#endregion
	}
}
