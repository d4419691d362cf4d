/*
 * Connects the chart wizard's controls to the live preview chart ultraChart1, so that each choice
 * the user makes is written straight into that chart. InitWizardEvents attaches owner-draw and
 * selection handlers to the inner lists (L) of listBox1 to listBox4, and click handlers to the
 * help icons. The two draw handlers share the fields render, b1, b2 and br1 to br3. Picking a
 * chart type in listBox1 loads demo data, binds it and sets the type. It then snapshots the
 * default format strings into formatString and refills listBox4 with that type's axis entries.
 * Selecting an axis entry stores its appearance object in appearanceUnderobservation, which the
 * axis text box, checkboxes and reset button then read and write. Changing tabs moves the shared
 * sample panel panel6 into the new tab and resyncs the colour pickers from the chart.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Providers;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.Win;


#endregion Using directives

namespace Infragistics.UltraChart.Design
{
	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{
		#region WizardForm

		/// <summary>
		/// Owning wizard form; tabControl1_SelectedIndexChanged calls UpdateStatus on it, so it
		/// must be assigned before any tab change happens.
		/// </summary>
		public ChartWizard WizardForm
		{
			get
			{
				return _WizardForm;
			}
			set
			{
				_WizardForm = value;
			}
		}		

		#endregion WizardForm 
		#region GiveChart

		/// <summary>
		/// Chart instance returned by the Chart Wizard with user specified settings
		/// </summary>
		/// <param name="chart"></param>
		public void GiveChart(Infragistics.Win.UltraWinChart.UltraChart chart)
		{
			// Moves ultraChart1 back into panel7 when it currently sits in another container,
			// removing it from that parent first so it ends up with exactly one parent.
			if( ultraChart1.Parent != this.panel7 )
			{
				ultraChart1.Parent.Controls.Remove( ultraChart1);
				panel7.Controls.Add( ultraChart1 );
			}
		}

		#endregion GiveChart 
		#region ChartWizardPane_Load

		private void ChartWizardPane_Load(object sender, System.EventArgs e)
		{
			// Puts the preview chart and the axis tab control into their host panels, and points
			// gridControl1 at the chart's Axis object, which checkBox5_CheckedChanged later
			// redraws.
			panel7.Controls.Add( ultraChart1 );
			panel47.Controls.AddRange( new System.Windows.Forms.Control[]{ this.axisWizardTabControl} );
			gridControl1.Grid = ultraChart1.Axis;
		}

		#endregion ChartWizardPane_Load 
		#region InitWizardEvents

		/// <summary>
		/// Must run before the lists are drawn or used, because it creates chartImages, which
		/// listBox1_DrawItem reads, and it attaches every list and help-icon handler.
		/// </summary>
		public void InitWizardEvents()
		{

			ultraButton1.Text = SR.GetString("Button_Reset_Text");
			// Initialize chart type images
			Bitmap b = (Bitmap)pictureBox14.Image;

			// Builds the icon tile set from the bitmap in pictureBox14 with 40 by 40 pixel tiles;
			// listBox1_DrawItem picks tiles from chartImages.Elements by index.
			chartImages = new Infragistics.UltraChart.Resources.TileSkin(b, new Size(40,40), new Size(12,9));
			chartImages.MakeTransparent(System.Drawing.Color.White);

			//Wizard Tab Chart Type 
			listBox1.L.SelectedIndexChanged+=new EventHandler(listBox1_SelectedIndexChanged);
			// With owner drawing and 40-pixel rows, each chart-type row is as tall as one icon
			// tile, and listBox1_DrawItem does all the painting.
			listBox1.L.DrawMode = DrawMode.OwnerDrawVariable;
			listBox1.L.ItemHeight = 40;
			listBox1.L.DrawItem+=new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);

			//Wizard Tab Color Model
			listBox2.L.SelectedIndexChanged+= new EventHandler(listBox2_SelectedIndexChanged);
			listBox2.L.DrawMode = DrawMode.OwnerDrawVariable;
			// The colour model, scaling and axis lists are text only, so they share
			// Gradient_DrawItem.
			listBox2.L.DrawItem += new DrawItemEventHandler(Gradient_DrawItem);

			//Color Model Scaling
			listBox3.L.SelectedIndexChanged+= new EventHandler(listBox3_SelectedIndexChanged);
			listBox3.L.DrawMode = DrawMode.OwnerDrawVariable;
			listBox3.L.DrawItem += new DrawItemEventHandler(Gradient_DrawItem);

			//Axis
			listBox4.L.SelectedIndexChanged+= new EventHandler(listBox4_SelectedIndexChanged);
			listBox4.L.DrawMode = DrawMode.OwnerDrawVariable;
			listBox4.L.DrawItem += new DrawItemEventHandler(Gradient_DrawItem);

			// Text-only rows use 18 pixels, compared with 40 for the icon list.
			listBox2.L.ItemHeight = listBox3.L.ItemHeight = listBox4.L.ItemHeight = 18; 
			listBox2.L.Font = listBox3.L.Font = listBox4.L.Font = new Font("Trebuchet MS", 9.0f);
			roundRectGroupBox2.PE.Fill = Color.WhiteSmoke;

			// ShowHelpTopic appends each Tag to "HelpTopicLink_" to form a resource key, so
			// "ColorModel" looks up "HelpTopicLink_ColorModel".
			pictureBox5.Tag= "ColorModel";
			pictureBox13.Tag= "GridLines";
			pictureBox12.Tag= "Axis";
			pictureBox10.Tag= "LegendVisiblity";
			pictureBox3.Tag= "LegendPlacement";
			pictureBox9.Tag= "DataSource";
			pictureBox8.Tag= "DataBind";
			pictureBox7.Tag= "ChartText";
			pictureBox16.Tag= "ChartTitle";

			// All nine icons share one handler, which tells them apart only by their Tag.
			pictureBox5.Click+= new EventHandler(ShowHelpTopic);
			pictureBox13.Click+= new EventHandler(ShowHelpTopic);
			pictureBox12.Click+= new EventHandler(ShowHelpTopic);
			pictureBox10.Click+= new EventHandler(ShowHelpTopic);
			pictureBox3.Click+= new EventHandler(ShowHelpTopic);
			pictureBox9.Click+= new EventHandler(ShowHelpTopic);
			pictureBox8.Click+= new EventHandler(ShowHelpTopic);
			pictureBox7.Click+= new EventHandler(ShowHelpTopic);
			pictureBox16.Click+= new EventHandler(ShowHelpTopic);
		}

		#endregion InitWizardEvents 
		#region listBox1_DrawItem

		/// <summary>
		/// Paints one chart-type row in this order: background, selection highlight, chart icon,
		/// then the type name to the right of the icon. It overwrites the shared render, b1, b2 and
		/// br fields on every call.
		/// </summary>
		private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			render.G = e.Graphics;
			ListBox l = (ListBox)sender;

			Rectangle rect = e.Bounds;
			// The highlight rectangle is 5 pixels narrower than the row.
			rect.Width-=5;

			b1.rect = b2.rect = rect;
			// b2 becomes a square as tall as the row, which is 40 by 40 with the item height set
			// in InitWizardEvents.
			b2.rect.Width = b2.rect.Height;
			
			// fill
			Brush brush = new SolidBrush(l.BackColor);
			// Clears the whole row with the list's back colour so that an earlier highlight does
			// not remain when the state changes.
			e.Graphics.FillRectangle(brush, e.Bounds);
			brush.Dispose();

			// Selected and hot rows add 36 to the tile index, so they use a second set of icons.
			// For example, mapping[e.Index] = 5 draws tile 5 normally and tile 41 when selected.
			// Selected rows also draw their text with br2 instead of br1.
			int yOff=0;

			br = br1;
			if((e.State & DrawItemState.Selected)>0) 
			{ 
				render.Draw(b1);
				yOff = 36;br = br2;
			}
			else if((e.State & DrawItemState.HotLight)>0) 
			{
				yOff =36;
				e.Graphics.DrawRectangle(System.Drawing.Pens.Red,rect);
			}
			
			// An index of -1 occurs when there is no item to draw; the background is still painted
			// before returning.
			if (e.Index < 0)
				return;
			int idx = mapping[e.Index] + yOff;
			//"e.Index" stands for the actual ChartType value (see Shared.Styles.ChartType)			
			Bitmap image = chartImages.Elements[idx].Image;
			image.MakeTransparent(System.Drawing.Color.White);
			e.Graphics.DrawImage(image, e.Bounds.Location.X+4, e.Bounds.Location.Y);			

			string itemStr = listBox1.L.Items[e.Index].ToString();

			SizeF size = e.Graphics.MeasureString(itemStr, listBox1.Font);
			// Centres the text vertically. A 40-pixel row with 15-pixel-high text gives yoff = 12.
			int yoff = (int)((rect.Height - size.Height) / 2.0f);

			// The text starts at rect.X + rect.Height + 4, which leaves a square the width of the
			// icon plus a 4-pixel gap.
			e.Graphics.DrawString(itemStr, listBox1.Font, br, rect.Height+rect.X+4, rect.Y + yoff);
		}

		#endregion listBox1_DrawItem 
		#region Gradient_DrawItem

		/// <summary>
		/// Shared by listBox2, listBox3 and listBox4. Disabled rows use br3, which is how listBox3
		/// looks after listBox2_SelectedIndexChanged disables it.
		/// </summary>
		private void Gradient_DrawItem(object sender, DrawItemEventArgs e)
		{
			ListBox l = (ListBox)sender;
			render.G = e.Graphics;

			Rectangle rect = e.Bounds;
			b1.rect = rect;

			// fill
			Brush brush = new SolidBrush(l.BackColor);
			e.Graphics.FillRectangle(brush, e.Bounds);
			brush.Dispose();

			br = br1;
			if((e.State & DrawItemState.Selected)>0) 
			{ 
				render.Draw(b1);
				br = br2;
			}
			else if((e.State & DrawItemState.Disabled)>0) 
			{
				br = br3;
			}
			
			if (e.Index < 0)
				return;
			string itemStr = l.Items[e.Index].ToString();
			SizeF size = e.Graphics.MeasureString(itemStr, l.Font);
			int yoff = (int)((rect.Height - size.Height) / 2.0f);

			// Without an icon, the text starts 4 pixels inside the row.
			e.Graphics.DrawString(itemStr, l.Font, br, rect.X + 4, rect.Y + yoff);
		}

		#endregion Gradient_DrawItem
 
		#region SelectedTab (Property)

		/// <summary>
		/// Passes straight through to tabControl1's selected index.
		/// </summary>
		public int SelectedTab
		{
			get{ return tabControl1.SelectedIndex; }
			set{ tabControl1.SelectedIndex = value; }
		}

		#endregion SelectedTab (Property) 
		#region SelectedTabTitle (Property)

		/// <summary>
		/// Needs a selected tab; if SelectedIndex is -1, the TabPages indexer throws.
		/// </summary>
		public string SelectedTabTitle
		{
			get
			{
				return this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Text;
			}
		}

		#endregion SelectedTabTitle (Property) 
		#region tabControl1_SelectedIndexChanged

		/// <summary>
		/// Updates the header title and description for the new tab and moves panel6 into that tab.
		/// The chart-type tab describes the selected chart type; every other tab uses a resource
		/// key built from the tab's Name.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			newLabelControl1.Text1 = SelectedTabTitle;


			if( this.tabControl1.SelectedTab.Name.Equals("charttype") )
			{
				ChartType t = (ChartType)this.listBox1.L.SelectedIndex;
				this.newLabelControl1.Text2 = SR.GetString("Description_" + t.ToString());
			}
			else
				this.newLabelControl1.Text2 = SR.GetString("Tab_Description_" + this.tabControl1.SelectedTab.Name);

			// Display panelillustrationsample into appropriate location
			switch(this.tabControl1.SelectedTab.Name)
			{
				// A control has only one parent, so adding panel6 here removes it from its
				// previous tab's panel. Tab names not listed leave panel6 where it is.
				case "charttype":
					this.panel20.Controls.Add(  this.panel6);
					break;
				case "chartdata":
					// When the component is not the Windows one, the chart-data tab uses the
					// "_web" variant of the description, replacing the text set above.
					if( !_WinComponent )
						newLabelControl1.Text2 = SR.GetString("Tab_Description_"+ this.tabControl1.SelectedTab.Name+"_web");

                    this.panel15.Controls.Add(this.panel6);
                    break;
				case "legend":
					this.panel59.Controls.Add(  this.panel6);
					break;
				case "charttitle":
					this.panel23.Controls.Add(  this.panel6);
					break;
				case "axes":
					this.panel44.Controls.Add(  this.panel6);
					break;
				case "colormodel":
					this.panel36.Controls.Add(  this.panel6);
					break;
				case "datalabels":
					this.panel65.Controls.Add(  this.panel6);
					break;
			}
				
			// Called after the header text and sample panel are updated for the new tab.
			_WizardForm.UpdateStatus();

			// In order to 'synchronize' with the color model on main chart
			// which will be modified when user choose a new chart which may
			// reset the color model back to default.
        	ultraColorPicker1.Color = ultraChart1.ColorModel.ColorBegin;
			ultraColorPicker2.Color = ultraChart1.ColorModel.ColorEnd;
		}

		#endregion tabControl1_SelectedIndexChanged 
		#region listBox2_SelectedIndexChanged

		/// <summary>
		/// The list position is cast directly to ColorModels, so the list order must match that
		/// enum's values. Pie, PieLinear, ModelN, Pastel, CustomSkin and Simple take one colour, so
		/// those models disable the scaling list and roundRectGroupBox4. All other models enable
		/// them.
		/// </summary>
		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ColorModels model = (ColorModels)this.listBox2.L.SelectedIndex;
			this.newLabelControl7.Text1 = model.ToString();

			bool enableTwoColori;

			if( model == ColorModels.Pie 
				|| model == ColorModels.PieLinear 
				|| model == ColorModels.ModelN )
			{
				enableTwoColori = false;
				newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_1"), model.ToString() );
			}
			else if( model == ColorModels.Pastel )
			{
				enableTwoColori = false;
				// In this case, set color for end value doesn't have effect
				newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_2"), model.ToString() );
			}
			else if( model == ColorModels.CustomSkin )
			{
				enableTwoColori = false;
				// specified Color don't need other color object
				newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_3"), model.ToString() );
			}
			else if( model == ColorModels.Simple )
			{
				enableTwoColori = false;
				newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3_4"), model.ToString() );
			}
			else
			{
				enableTwoColori = true;
				newLabelControl7.Text2 = string.Format(SR.GetString("DS_ColorModel_Text3"), model.ToString() );
			}

			// The model is applied to the preview chart before the dependent controls are
			// switched.
			ultraChart1.ColorModel.ModelStyle = model;

			if(!enableTwoColori)
			{				
				this.newLabelControl8.Text2 = SR.GetString("DS_ColorModel_Text4_1_1");
				this.newLabelControl9.Text2 =  SR.GetString("DS_ColorModel_Text5_1_1");
					// listBox3 is greyed here when disabled.
					this.listBox3.Enabled = false;
					this.listBox3.BackColor = Color.LightGray;
					this.roundRectGroupBox4.Enabled = false;
			}
			else	
			{
				this.newLabelControl8.Text2 = SR.GetString("DS_ColorModel_Text4_1");
				this.newLabelControl9.Text2 =  SR.GetString("DS_ColorModel_Text5_1");
				this.listBox3.Enabled = true;
				this.roundRectGroupBox4.Enabled = true;
			}

			// CustomLinear goes through the two-colour branch, so roundRectGroupBox4 stays
			// enabled, but the scaling list is still turned off.
			if (model == ColorModels.CustomLinear) 
				this.listBox3.Enabled = false;
		}

		#endregion listBox2_SelectedIndexChanged 
		#region listBox3_SelectedIndexChanged

		private void listBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list position is cast directly to ColorScaling, so item order must follow that
			// enum.
			ultraChart1.ColorModel.Scaling = (ColorScaling)this.listBox3.L.SelectedIndex;
		}

		#endregion listBox3_SelectedIndexChanged 
		#region ultraColorPicker2_ColorChanged

		private void ultraColorPicker2_ColorChanged(object sender, System.EventArgs e)
		{
			ultraChart1.ColorModel.ColorEnd = this.ultraColorPicker2.Color;
		}

		#endregion ultraColorPicker2_ColorChanged 
		#region ultraColorPicker1_ColorChanged

		private void ultraColorPicker1_ColorChanged(object sender, System.EventArgs e)
		{
			ultraChart1.ColorModel.ColorBegin = this.ultraColorPicker1.Color;
		}

		#endregion ultraColorPicker1_ColorChanged 
		#region UpdateFormatString

		/// <summary>
		/// Takes a snapshot of the chart's current format strings. Slots 0 to 5 hold the X, Y, Z,
		/// X2, Y2 and Z2 axes, and slot 6 holds the pie labels. ultraButton1_Click_1 restores slots
		/// 0 to 5 by (int)axisNumber, which ties this slot order to that enum's values.
		/// </summary>
		private void UpdateFormatString()
		{
			formatString[ 0 ] = ultraChart1.Axis.X.Labels.ItemFormatString;
			formatString[ 1 ] = ultraChart1.Axis.Y.Labels.ItemFormatString;
			formatString[ 2 ] = ultraChart1.Axis.Z.Labels.ItemFormatString;
			formatString[ 3 ] = ultraChart1.Axis.X2.Labels.ItemFormatString;
			formatString[ 4 ] = ultraChart1.Axis.Y2.Labels.ItemFormatString;
			formatString[ 5 ] = ultraChart1.Axis.Z2.Labels.ItemFormatString;
			formatString[ 6 ] = ultraChart1.PieChart.Labels.FormatString;
		}

		#endregion UpdateFormatString 
		#region listBox1_SelectedIndexChanged

		/// <summary>
		/// Runs when the user picks a chart type, and also from cmdUnbindFromDataSource2_Click. It
		/// replaces the data with a demo table suited to the type, binds it, and enables or
		/// disables the dependent controls. It then sets the type, refreshes the axis tab and
		/// format snapshot, and refills the axis list.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Demo data replaces any bound data here, so the bind button goes back to its "bind"
			// state.
			cmdUnbindFromDataSource2.Text = SR.GetString("LD_Bind");

			// The list position is used directly as the ChartType value.
			ChartType t = (ChartType)this.listBox1.L.SelectedIndex;

			//show all widgets before changing things around
			this.numericUpDown1.Enabled = this.label2.Enabled = this.checkBox1.Enabled = this.checkBox4.Enabled = true;				
				
			// 1. Change the chart type via setting data table
			switch( t )		 
			{
				// Scatter, bubble and scatter-line charts get DemoTable.Table(1) and have
				// transposing and row labels switched off. Setting the value to -1 requires
				// numericUpDown1's Minimum to be at most -1; otherwise NumericUpDown throws.
				case ChartType.ScatterChart:
				case ChartType.BubbleChart:
				case ChartType.ScatterLineChart:
					ultraChart1.Data.DataSource = DemoTable.Table(1);
					this.checkBox1.Checked = false;
					this.checkBox4.Checked = false;
					this.numericUpDown1.Value = -1;

					//these types require no column labels, and no transposing
					this.numericUpDown1.Enabled = this.label2.Enabled = this.checkBox1.Enabled = this.checkBox4.Enabled = false;				
					break;
				case ChartType.GanttChart :
					ultraChart1.Data.DataSource = DemoTable.Table(4);
					break;
				case ChartType.RadarChart:
					ultraChart1.Data.DataSource = DemoTable.Table(5);
					break;
				default:
					ultraChart1.Data.DataSource = DemoTable.AllPositive();
					break;
			}

			ultraChart1.Data.DataBind();//ALWAYS DATABIND IN ORDER TO POPULATE THE COLOCECT

			// 2. Change the chart type
			switch( t )		 
			{
				// Data labels can be set only for the chart types listed here; every other type
				// shows the "not applicable" text and disables checkBox9.
				case ChartType.ColumnChart:
				case ChartType.BarChart:
				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.ColumnLineChart:
				case ChartType.PieChart:
				case ChartType.DoughnutChart:
				case ChartType.StackColumnChart:
					this.label4.Enabled = checkBox9.Enabled = true;
					this.label4.Text = SR.GetString("DS_DataLabels_Text");
					break;
				default:
					label4.Enabled = checkBox9.Enabled = false;
					this.label4.Text = SR.GetString("DS_DataLabels_Text_NotApplicable");
					break;
			}

			// Pie, doughnut and scatter-family charts cannot use a row-labels column. Unchecking
			// checkBox4 runs its handler, which hides numericUpDown1 and sets it to -1.
			switch( t )		 
			{
				case ChartType.PieChart:
				case ChartType.DoughnutChart:
				case ChartType.ScatterChart:
				case ChartType.BubbleChart:
				case ChartType.ScatterLineChart:
					this.checkBox4.Checked = false;
					this.checkBox4.Enabled = false;
					break ;
				default:
					this.checkBox4.Enabled = true;
					break ;
			}

			// While freezeChartType is true, the data and controls still change but the chart
			// keeps its current type.
			if( !freezeChartType )
				ultraChart1.ChartType = t;

			//Transposing it irrelevant for GANTT, do!
			if( t == ChartType.GanttChart )
				this.checkBox1.Checked = false;

			// Gantt charts are never transposed, so checkBox1 is cleared above and disabled here.
			this.checkBox1.Enabled = ( t != ChartType.GanttChart );

			// 3. Change the setting in "Axes" tab
			Infragistics.Win.UltraWinTabControl.UltraTab tab = this.axisWizardTabControl.Tabs[ 1 ];

			// Hides the second axis tab for the listed types and for any type whose name contains
			// "3D"; every other type shows it.
			switch( t )
			{
				case ChartType.ColumnLineChart:
				case ChartType.PyramidChart:
				case ChartType.RadarChart:
				case ChartType.FunnelChart:
				case ChartType.TreeMapChart:
					tab.Visible = false;
					break;

				default:
					tab.Visible = (t.ToString().IndexOf( "3D" ) < 0 );
					break;

			}
			// 4. Update "Axes Definitions"
			this.UpdateFormatString();

			
			// 5. Get the properties for data label
			if( t.ToString().ToLower().IndexOf("stack") > -1 )
			// actually, this can differentiate stack from percent stack
			// by utilizing the one-to-one mapping, with little hard code
				((IChartComponent)ultraChart1).GetProperty("Stack");
			else
				((IChartComponent)ultraChart1).GetProperty(t.ToString());

			// 6. Get the axes info
			// Label
			this.listBox4.L.Items.Clear();
			// mAxesName is indexed by the chart type's value. Selecting index 0 raises
			// listBox4_SelectedIndexChanged, which loads the first axis; this requires the array
			// for that type to be non-empty.
			this.listBox4.L.Items.AddRange( mAxesName[(int)t]);
			this.listBox4.L.SelectedIndex = 0;

			this.UpdateCheckboxes();

			// Sets the header text last, replacing anything the handlers above may have written.
			this.newLabelControl1.Text1 = SR.GetString("SR_"+t.ToString());
			this.newLabelControl1.Text2 = SR.GetString("Description_" + t.ToString() );
		}

		#endregion listBox1_SelectedIndexChanged 
		#region listBox4_SelectedIndexChanged

		/// <summary>
		/// Each listBox4 item is an AxisSettings. The object found for settings.Property on
		/// ultraChart1 becomes appearanceUnderobservation, the object that the format box,
		/// checkboxes and reset button act on.
		/// </summary>
		private void listBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.newLabelControl12.Text1 = this.listBox4.L.SelectedItem.ToString();
			AxisSettings settings = 
				(AxisSettings)this.listBox4.L.SelectedItem;

			// get the ChartAppearance object
			appearanceUnderobservation = (ChartAppearance)DVS.DigAndGetProperty(settings.Property,ultraChart1);
				
			// assign values to this.roundRectTextBox1.TextBox.Text!
			this.LoadAxesSettings();
		}

		#endregion listBox4_SelectedIndexChanged 
		#region LoadAxesSettings

		/// <summary>
		/// Copies values from appearanceUnderobservation into the controls. An axis fills all of
		/// them; pie labels fill only the format text and disable the axis group box. Any other
		/// type leaves the controls unchanged. Setting these controls can raise their change
		/// handlers, which write the same values back to the object.
		/// </summary>
		private void LoadAxesSettings()
		{
			if( appearanceUnderobservation is AxisAppearance )
			{
				roundRectTextBox1.TextBox.Text = ((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString;
				this.checkBox5.Checked = ((AxisAppearance)appearanceUnderobservation).Visible;
				// checkBox6 is checked whenever the series label format differs from Default.
				this.checkBox6.Checked = ((AxisAppearance)appearanceUnderobservation).Labels.SeriesLabels.Format !=
					AxisSeriesLabelFormat.Default;
				this.checkBox7.Checked = ((AxisAppearance)appearanceUnderobservation).MinorGridLines.Visible;
				this.checkBox8.Checked = ((AxisAppearance)appearanceUnderobservation).MajorGridLines.Visible;
				roundRectGroupBox3.Enabled = true;
			}

			if( appearanceUnderobservation is PieLabelAppearance )
			{
				roundRectTextBox1.TextBox.Text = ((PieLabelAppearance)appearanceUnderobservation).FormatString;
				roundRectGroupBox3.Enabled = false;
			}

		}

		#endregion LoadAxesSettings 
		#region roundRectTextBox1_TextChanged

		/// <summary>
		/// Writes the edited format string to whichever appearance type is current; for any other
		/// type, the edit is not applied.
		/// </summary>
		private void roundRectTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			// do the opposite way
			if( appearanceUnderobservation is AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString = roundRectTextBox1.TextBox.Text;
			}

			if( appearanceUnderobservation is PieLabelAppearance )
				((PieLabelAppearance)appearanceUnderobservation).FormatString = 
					roundRectTextBox1.TextBox.Text;
		}

		#endregion roundRectTextBox1_TextChanged 
		#region checkBox7_CheckedChanged

		/// <summary>
		/// Minor grid lines can be switched only when the current object is an axis.
		/// </summary>
		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
			if( appearanceUnderobservation is AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).MinorGridLines.Visible = this.checkBox7.Checked;
			}
		}

		#endregion checkBox7_CheckedChanged 
		#region checkBox8_CheckedChanged

		private void checkBox8_CheckedChanged(object sender, System.EventArgs e)
		{
			if( appearanceUnderobservation is AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).MajorGridLines.Visible = this.checkBox8.Checked;
			}		
		}

		#endregion checkBox8_CheckedChanged 
		#region checkBox5_CheckedChanged

		/// <summary>
		/// Sets the axis and its labels visible or hidden together.
		/// </summary>
		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
			// Set axis visibility
			if( appearanceUnderobservation is AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).Labels.Visible =
					((AxisAppearance)appearanceUnderobservation).Visible = this.checkBox5.Checked;

				// Redraws gridControl1, which ChartWizardPane_Load bound to the chart's Axis.
				this.gridControl1.Invalidate();
			}
		}

		#endregion checkBox5_CheckedChanged 
		#region ultraButton1_Click_1

		/// <summary>
		/// Restores the format string saved by UpdateFormatString and reloads the controls. For
		/// example, an axis whose axisNumber casts to 1 gets slot 1, which is the Y axis string;
		/// pie labels get slot 6.
		/// </summary>
		private void ultraButton1_Click_1(object sender, System.EventArgs e)
		{
			// reset the format string back to the default
			if( appearanceUnderobservation is AxisAppearance )
			{
				((AxisAppearance)appearanceUnderobservation).Labels.ItemFormatString = 
					formatString[ (int)((AxisAppearance)appearanceUnderobservation).axisNumber ];

				LoadAxesSettings();
			}

			if( appearanceUnderobservation is PieLabelAppearance )
			{
				((PieLabelAppearance)appearanceUnderobservation).FormatString =
					formatString[ 6];
				LoadAxesSettings();
			}
		}

		#endregion ultraButton1_Click_1 
		#region cmdUnbindFromDataSource2_Click

		/// <summary>
		/// The button's text serves as its state, and it is compared with the localised "LD_Bind"
		/// string. Binding builds a substitute table from _IPropPack's DataSource and DataMember
		/// and binds the chart to it. Unbinding reruns the chart-type handler, which reloads the
		/// demo data.
		/// </summary>
		private void cmdUnbindFromDataSource2_Click(object sender, System.EventArgs e)
		{
			if( this.cmdUnbindFromDataSource2.Text.Equals(SR.GetString("LD_Bind") ))
			{
				this.cmdUnbindFromDataSource2.Text = SR.GetString("LD_Unbind");

				// Create surrogate dataTable according to the actual database..
				ultraChart1.DataSource = CreateSurrogateDataSource(_IPropPack.DataSource , _IPropPack.DataMember, null,null);
				ultraChart1.DataMember = _IPropPack.DataMember;
				
				ultraChart1.Data.DataBind();
			}
			else
			{
				this.cmdUnbindFromDataSource2.Text = SR.GetString("LD_Bind");
				// Null arguments are fine here because listBox1_SelectedIndexChanged does not read
				// sender or e.
				this.listBox1_SelectedIndexChanged(null, null);
			}
		}

		#endregion cmdUnbindFromDataSource2_Click 
		#region checkBox1_CheckedChanged

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked means rows and columns of the data are swapped.
			ultraChart1.Data.SwapRowsAndColumns = checkBox1.Checked;
		}

		#endregion checkBox1_CheckedChanged 
		#region ckbZeroAligned_CheckedChanged

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Data.ZeroAligned = this.checkBox2.Checked;
		}

		#endregion ckbZeroAligned_CheckedChanged 
		#region checkBox4_CheckedChanged

		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			// The chained assignment makes checkBox4 control UseRowLabelsColumn and the visibility
			// of label2 and numericUpDown1.
			label2.Visible = this.numericUpDown1.Visible = 
				ultraChart1.Data.UseRowLabelsColumn = this.checkBox4.Checked;

			// When hidden, the row-labels column goes back to -1 through
			// numericUpDown1_ValueChanged.
			if( !numericUpDown1.Visible )
				numericUpDown1.Value = -1;
		}

		#endregion checkBox4_CheckedChanged 
		#region numericUpDown1_ValueChanged

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			// The decimal value is truncated to an int column index.
			ultraChart1.Data.RowLabelsColumn = (int)numericUpDown1.Value;
		}

		#endregion numericUpDown1_ValueChanged 
		#region ShowHelpTopic

		/// <summary>
		/// Opens the help link stored under "HelpTopicLink_" plus the clicked control's Tag.
		/// Senders without a Tag, or with an empty or missing resource, do nothing. For the Windows
		/// component, "WebUI.UltraWeb" in the link is rewritten to "Win.UltraWin".
		/// </summary>
		private void ShowHelpTopic(object sender, System.EventArgs e)
		{
			if(sender is System.Windows.Forms.Control)
			{
				System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
				if(ctrl.Tag != null)
				{
					String tempString = "HelpTopicLink_" + ctrl.Tag;
					string linkString = SR.GetString(tempString);

					if(linkString != null && linkString.Length > 0)
					{
						if(_WinComponent)
							linkString = linkString.Replace("WebUI.UltraWeb", "Win.UltraWin");

						// Any exception from Process.Start is caught and ignored, so a failed
						// launch leaves the wizard unchanged.
						try
						{
							System.Diagnostics.Process.Start(linkString);
						}
						catch
						{
						}
					}
				}
			}
		}

		#endregion ShowHelpTopic 
		#region showLegend_CheckedChanged

		/// <summary>
		/// Shows or hides the preview chart's legend.
		/// </summary>
		private void showLegend_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Visible = this.showLegend.Checked;
		}

		#endregion showLegend_CheckedChanged 
		#region radioButton1_CheckedChanged

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each legend radio button sets one fixed location.
			ultraChart1.Legend.Location = LegendLocation.Right;
		}

		#endregion radioButton1_CheckedChanged 
		#region radioButton2_CheckedChanged

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Bottom;
		}

		#endregion radioButton2_CheckedChanged 
		#region radioButton3_CheckedChanged

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Top;
		}

		#endregion radioButton3_CheckedChanged 
		#region radioButton4_CheckedChanged

		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			ultraChart1.Legend.Location = LegendLocation.Left;
		}

		#endregion radioButton4_CheckedChanged 
		#region LoadSettings

		/// <summary>
		/// Reads font names and sizes from resources. float.Parse uses the current culture's number
		/// format and throws if a size resource is not a number.
		/// </summary>
		private void LoadSettings()
		{

			Font listBoxFont = new Font(SR.GetString("SR_ListBoxFontName"),float.Parse(SR.GetString("SR_ListBoxFontSize")));
			Font textFont = new Font(SR.GetString("SR_TextFontName"),float.Parse(SR.GetString("SR_TextFontSize")));

			label1.Font = label3.Font = label4.Font =
				newLabelControl1.Font = newLabelControl2.Font = 
				newLabelControl3.Font = newLabelControl4.Font =
				newLabelControl5.Font = newLabelControl6.Font = 
				newLabelControl7.Font = newLabelControl8.Font = 
				newLabelControl9.Font = 
				newLabelControl12.Font = newLabelControl13.Font = 
				newLabelControl14.Font =
				textFont;
			
			// Applies the resource font to all four lists; listBox2 to listBox4 still draw with
			// the inner list's font set in InitWizardEvents.
			listBox1.Font = listBox2.Font = listBox3.Font = listBox4.Font = listBoxFont;

			//Background tabs
			this.tabControl1.BackColor = Color.White;
		}

		#endregion LoadSettings 
		#region checkBox9_CheckedChanged

		/// <summary>
		/// checkBox9 to checkBox12 all rebuild the chart text through UpdateChartText.
		/// </summary>
		private void checkBox9_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartText();
		}

		#endregion checkBox9_CheckedChanged 
		#region checkBox10_CheckedChanged

		private void checkBox10_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartText();
		}

		#endregion checkBox10_CheckedChanged 
		#region checkBox11_CheckedChanged

		private void checkBox11_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartText();
		}

		#endregion checkBox11_CheckedChanged 
		#region checkBox12_CheckedChanged

		private void checkBox12_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartText();
		}

		#endregion checkBox12_CheckedChanged
	}
}
