/*
 * Builds the design-time wizard pane and prepares it for use. The constructor fills a lookup of
 * sample values keyed by column type name, but only while that lookup is still null. It then
 * creates the controls and loads settings, styles three rounded boxes whose paint elements colour
 * the list boxes and the normal and hovered tabs, and sets localized texts from SR. It also builds
 * per-row axis tables, binds the preview chart to demo data and fills the colour lists before
 * wiring labels and events. CreateSurrogateDataSource uses the sample lookup to build a five-row
 * table shaped like a bound DataTable or DataSet. The PE properties read and replace the boxes'
 * fills.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win;

using Infragistics.UltraChart.Data;

#endregion

namespace Infragistics.UltraChart.Design
{	
    /// <summary>
    /// Winforms design time wizard
    /// </summary>
	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Preview chart. The constructor binds it to demo data, rounds its border and turns its
		/// tooltips off.
		/// </summary>
		internal Infragistics.Win.UltraWinChart.UltraChart ultraChart1 = new Infragistics.Win.UltraWinChart.UltraChart();
		private bool _WinComponent = false;
		private bool enableCrossHair = false;
		private bool freezeChartType = false;
		/// <summary>
		/// CreateSurrogateDataSource uses this to add 0 to 29 to integer samples, so each surrogate
		/// table gets different values.
		/// </summary>
		private	System.Random rng = new System.Random();

        private Infragistics.UltraChart.Render.IFGGraphics2D render = new Infragistics.UltraChart.Render.IFGGraphics2D();
		private System.Drawing.Brush br1 = Brushes.Black, br2 = Brushes.White, br3 = Brushes.Gray;
		
		private int[]	mapping = new int[]{0, 2, 19, 1, 13, 12, 21, 32 , 20, 18, 28, 10, 31, 4, 23, 
         11, 9, 27, 29, 30, 22, 3, 14, 5, 6, 15, 24, 33, 7, 17, 16, 34, 8, 25 };	 
	
		/// <summary>
		/// Seven label templates, each wrapping the data value in a number pattern such as two
		/// decimals, thousands groups, scientific, percent or currency.
		/// </summary>
		string[] formatString = new string[] { "<DATA_VALUE:00.00>", "<DATA_VALUE:#,###>", "<DATA_VALUE:###,###,###>",
                                                     "<DATA_VALUE:0.##E+0>", "<DATA_VALUE:0%>", "<DATA_VALUE:0.#%>"
												     ,"<DATA_VALUE:currency>" };
		private Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance DatApp = new Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance();
		/// <summary>
		/// Differs from the array above only by the case of its first letter.
		/// </summary>
		private string FormatString = "";
		
		/// <summary>
		/// Order matters here: the sample lookup is filled first, and InitializeComponent must run
		/// before any line that touches a control. The constructor ends with label setup, event
		/// wiring and checkbox refresh.
		/// </summary>
		public ChartWizardPane() {
            // Later constructions skip this block while the lookup is non-null, so it is filled at
            // most once while it stays set.
            if (surrogateTableData == null)
            {
                surrogateTableData = new Hashtable();

				// Read once, so the six dates are consecutive days from the same instant.
				DateTime time = DateTime.Now;
				// Each sample array holds six values, but CreateSurrogateDataSource reads only
				// indexes 0 to 4.
				surrogateTableData["bool"] = new object[] { true, false, true, false, true, false };
				// These are boxed ints, so the "is int" test in CreateSurrogateDataSource matches
				// them. For example, sample 10 becomes a value from 10 to 39.
				surrogateTableData["numeric"] = new object[] { 10, 20, 30, 40, 50, 60 };
				surrogateTableData["string"] = new object[] { "abc", "efg", "hij", "klm", "nmo", "pqr"};
				surrogateTableData["char"] = new object[] { 'a', 'b', 'c', 'd', 'e', 'f'};
				surrogateTableData["datetime"] = new object[] { time, time.AddDays(1), time.AddDays(2),
																		time.AddDays(3), time.AddDays(4), time.AddDays(5) };

				// Bool aliases
				surrogateTableData["System.Boolean"] = surrogateTableData["bool"];
				// Keys are full type names as strings because lookups use
				// DataColumn.DataType.FullName. Every alias refers to the same array object as its
				// base key.
				surrogateTableData["System.Data.OracleClient.OracleBoolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Data.SqlTypes.SqlBoolean"] = surrogateTableData["bool"];

				// Numeric aliases
				surrogateTableData["System.Byte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlByte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDecimal"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDouble"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt16"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt32"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt64"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlSingle"] = surrogateTableData["numeric"];
				surrogateTableData["System.Decimal"] = surrogateTableData["numeric"];
				surrogateTableData["System.Double"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int16"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int32"] = surrogateTableData["numeric"];
				surrogateTableData["System.Int64"] = surrogateTableData["numeric"];
				surrogateTableData["System.SByte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Single"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt16"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt32"] = surrogateTableData["numeric"];
				surrogateTableData["System.UInt64"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.OracleClient.OracleNumber"] = surrogateTableData["numeric"];

				// Datetime aliases
				surrogateTableData["System.DateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Data.SqlTypes.SqlDateTime"] = surrogateTableData["datetime"];
	            surrogateTableData["System.Data.OracleClient.OracleDateTime"] = surrogateTableData["datetime"];

				// String aliases
				surrogateTableData["System.Data.SqlTypes.SqlString"] = surrogateTableData["string"];
	            surrogateTableData["System.Data.OracleClient.OracleString"] = surrogateTableData["string"];

				// Char aliases
				surrogateTableData["System.Char"] = surrogateTableData["char"];
            }

			// Creates the child controls. Every later line that sets a control's text or items
			// depends on this call.
			InitializeComponent();

			LoadSettings();
			
			// Each box starts with an empty rectangle. Only its roundness and the paint element
			// set below are configured here.
			b1 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			b1.Roundness = 5;
			
			b2 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			b2.Roundness = 5;
			
			b3 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			b3.Roundness = 5;
			
			//ListBox
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.Fill = Color.FromArgb(10, 62, 152);
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.FillStopColor = Color.FromArgb(88, 134, 213);
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.FillOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.FillStopOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.FillGradientStyle = GradientStyle.ForwardDiagonal;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.ElementType = PaintElementType.Gradient;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE.Stroke = Color.White;

			//Tabs
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.StrokeWidth = 0;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.FillStopColor = Color.White;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.Stroke = ((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.Fill = Color.FromArgb(12, 64, 153);
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.FillOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.FillStopOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.FillGradientStyle = GradientStyle.ForwardDiagonal;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE.ElementType = PaintElementType.Gradient;
            
			//Mouse in Tabs
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.StrokeWidth = 0;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.FillStopColor = Color.FromArgb(4, 101, 241);
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.Stroke = ((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.Fill = Color.FromArgb(12, 64, 153);
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.FillOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.FillStopOpacity = 255;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.FillGradientStyle = GradientStyle.ForwardDiagonal;
			((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE.ElementType = PaintElementType.Gradient;	

			// The four title editors share b3's PaintElement object itself. Edits to that object
			// show in them, but replacing TabOverPE later leaves them holding the old object.
			titleWithFont1.PE = titleWithFont2.PE = titleWithFont3.PE = titleWithFont4.PE = ((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE;

			cmdUnbindFromDataSource2.Text = SR.GetString("LD_Bind");
			label5.Text = SR.GetString("DS_Task_Axes");

			// Localizes everything
			foreach(TabPage t in tabControl1.TabPages)
			{
				// Each tab's caption is looked up as "TabTitle_" plus the page's Name.
				t.Text = SR.GetString("TabTitle_"+t.Name);
			}

			/************************************************************************************/
			//Read Resource Files
			listBox1.L.Items.Clear();
			// Enum.GetNames orders names by value. Because Composite is skipped, every list
			// position after it is one less than its position in this array.
			string[] ChartTypes = System.Enum.GetNames(typeof(Infragistics.UltraChart.Shared.Styles.ChartType));
			foreach(string s in ChartTypes) 
                        {
                            // Items are localized captions ("SR_" plus the enum name), not the
                            // enum names themselves.
                            if(s!="Composite")
				listBox1.L.Items.Add(SR.GetString("SR_"+s));
			}
			label5.Text = SR.GetString("DS_CorrectFormatString");
			label4.Text = SR.GetString("DS_DataLabels_Text");
			label3.Text = SR.GetString("DS_Legend_Text1");
			label6.Text = SR.GetString("DS_Title_Text1");

			label1.Text = SR.GetString("DS_DataSource_Text1");
			checkBox2.Text = SR.GetString("DS_DataSource_Text2");
			checkBox1.Text = SR.GetString("DS_DataSource_Text3");
			checkBox4.Text = SR.GetString("DS_DataSource_Text4");
			label2.Text = SR.GetString("DS_DataSource_Text5");
			checkBox9.Text = SR.GetString("DS_Checkbox_DataLabels");

			
			newLabelControl12.Text2 = SR.GetString("DS_AxisSettings");
			newLabelControl6.Text1 = SR.GetString("DS_ColorModel_Text1");
			newLabelControl6.Text2 = SR.GetString("DS_ColorModel_Text2");

			// Reads resources embedded for ChartWizardPane. Both picture boxes below load the same
			// "pictureBox1.Image" entry.
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(ChartWizardPane));

			pictureBox2.Image = (Bitmap)(rm.GetObject("pictureBox1.Image"));
			pictureBox4.Image = (Bitmap)(rm.GetObject("pictureBox1.Image"));
			checkBox5.Text = SR.GetString("CHK_Visible");	
			checkBox6.Text = SR.GetString("CHK_CategoryVisible");	
			checkBox7.Text = SR.GetString("CHK_MinorGridLines");	
			checkBox8.Text = SR.GetString("CHK_MajorGridLines");	
			newLabelControl8.Text1 = SR.GetString("DS_ColorModel_Text4");
			newLabelControl8.Text2 = SR.GetString("DS_ColorModel_Text4_1");
			newLabelControl9.Text1 = SR.GetString("DS_ColorModel_Text5");
			newLabelControl9.Text2 = SR.GetString("DS_ColorModel_Text5_1");
			showLegend.Text = SR.GetString("DS_ShowLegend");
			newLabelControl14.Text1 = SR.GetString("DS_ShowLegend_1");
			newLabelControl14.Text2 = SR.GetString("DS_ShowLegend_2");

			radioButton2.Text = SR.GetString("DS_LegendLocationRight");
			radioButton4.Text = SR.GetString("DS_LegendLocationBottom");
			radioButton1.Text = SR.GetString("DS_LegendLocationLeft");
			radioButton3.Text = SR.GetString("DS_LegendLocationTop");

			// Only the first tab of the axis tab control is captioned here.
			axisWizardTabControl.Tabs[0].Text = SR.GetString("DS_Axes_Primary");
			newLabelControl13.Text1 = SR.GetString("DS_Axes_Gridlines");

			newLabelControl3.Text1 = SR.GetString("DS_Title_Bottom");
			newLabelControl2.Text1 = SR.GetString("DS_Title_Top");
			newLabelControl4.Text1 = SR.GetString("DS_Title_Left");
			newLabelControl5.Text1 = SR.GetString("DS_Title_Right");
			/************************************************************************************/
			// Associates an AxisSettings[] with each chart type (though only one is actually used at any given moment)
			AxisSettings[] standardAxes = new AxisSettings[] { new AxisSettings(SR.GetString("X_Text"), "Axis.X"),
																new AxisSettings(SR.GetString("Y_Text"), "Axis.Y") };
			AxisSettings[] allAxes = new AxisSettings[] { new AxisSettings(SR.GetString("X_Text"), "Axis.X"),
														   new AxisSettings(SR.GetString("Y_Text"), "Axis.Y"),
														   new AxisSettings(SR.GetString("Z_Text"), "Axis.Z"),
														   new AxisSettings(SR.GetString("X2_Text"), "Axis.X2"),
														   new AxisSettings(SR.GetString("Y2_Text"), "Axis.Y2"),
														   new AxisSettings(SR.GetString("Z2_Text"), "Axis.Z2") };
			AxisSettings[] xyAxes = new AxisSettings[] { new AxisSettings(SR.GetString("X_Text"), "Axis.X"),
														  new AxisSettings(SR.GetString("Y_Text"), "Axis.Y"),
														  new AxisSettings(SR.GetString("X2_Text"), "Axis.X2"),
														  new AxisSettings(SR.GetString("Y2_Text"), "Axis.Y2") };
			AxisSettings[] yzAxes = new AxisSettings[] { new AxisSettings(SR.GetString("Y_Text"), "Axis.Y"),
														  new AxisSettings(SR.GetString("Z_Text"), "Axis.Z"),
														  new AxisSettings(SR.GetString("Y2_Text"), "Axis.Y2"),
														  new AxisSettings(SR.GetString("Z2_Text"), "Axis.Z2") };
			AxisSettings[] xzAxes = new AxisSettings[] { new AxisSettings(SR.GetString("X_Text"), "Axis.X"),
														  new AxisSettings(SR.GetString("Z_Text"), "Axis.Z"),
														  new AxisSettings(SR.GetString("X2_Text"), "Axis.X2"),
														  new AxisSettings(SR.GetString("Z2_Text"), "Axis.Z2") };
			AxisSettings[] radialAxes = new AxisSettings[] { new AxisSettings(SR.GetString("Radial_Text"), "Axis.X"),
															  new AxisSettings(SR.GetString("Y_Text"), "Axis.Y") };

			// Holds 34 rows, and many of them share the same array object, so changing one
			// AxisSettings affects every row that holds that array. The three pie-style rows each
			// have a single labels path instead of axes. Row 0 (X and Y) seeds listBox4 below.
			mAxesName = new AxisSettings[][] {
												 standardAxes,
												 standardAxes,
												 standardAxes,
												 standardAxes,
												 new AxisSettings[] { new AxisSettings(SR.GetString("Pie_Text"), "PieChart.Labels") },
												 standardAxes,
												 standardAxes,
												 standardAxes,
												 allAxes,
												 allAxes,
												 allAxes,
												 allAxes,
												 allAxes,
												 new AxisSettings[] { new AxisSettings(SR.GetString("Pie_Text"), "PieChart3D.Labels") },
												 standardAxes,
												 standardAxes,
												 standardAxes,
												 yzAxes,
												 xzAxes,
												 new AxisSettings[] { new AxisSettings(SR.GetString("Y_Text"), "Axis.Y") },
												 new AxisSettings[] { new AxisSettings(SR.GetString("Pie_Text"), "DoughnutChart.Labels") },
												 standardAxes,
												 standardAxes,
												 xyAxes,
												 xyAxes,
												 standardAxes,
												 standardAxes,
												 standardAxes,
												 radialAxes,
												 xyAxes,
												 xyAxes,
												 xyAxes,
												 xyAxes,
												 xyAxes
											 };
			// Subscribes to the inner TextBox of roundRectTextBox1, so each keystroke raises the
			// handler.
			roundRectTextBox1.TextBox.TextChanged += new EventHandler(roundRectTextBox1_TextChanged);


			// Binding demo data gives the preview something to draw before any data source is
			// chosen. DataBind follows the DataSource assignment so the new source is loaded.
			ultraChart1.Data.DataSource = DemoTable.AllPositive();
			ultraChart1.Data.DataBind();

			ultraChart1.Border.CornerRadius = 5;
			ultraChart1.Tooltips.Display = TooltipDisplay.Never;
			
			// Cache the color models and their related enum names
			string[] colorModels = System.Enum.GetNames(typeof(ColorModels));
			// Items are the raw ColorModels enum names, without localization.
			listBox2.L.Items.Clear();
			for (int i=0; i<colorModels.Length; i++)
			{
				listBox2.L.Items.Add(colorModels[i]);
			}

			listBox3.L.Items.Clear();
			listBox4.L.Items.Clear();

			string[] scheme = System.Enum.GetNames(typeof(ColorScaling));
			listBox3.L.Items.AddRange(scheme);
			// Adds the AxisSettings objects themselves, starting with the X and Y pair of row 0.
			listBox4.L.Items.AddRange(mAxesName[0]);
			
			InitLabelsSection();
			InitWizardEvents();

			UpdateCheckboxes();
		}

        /// <summary>
        /// Returns a new table with the source's column names and types plus five sample rows, so
        /// the preview has data without reading the real rows. A DataTable source supplies its own
        /// schema. A DataSet with at least one table supplies Tables[0], and dataMember, when
        /// given, only names the new table.
        /// </summary>
        private object CreateSurrogateDataSource(object datasource, string dataMember, CurrencyManager cm, string relationName)
        {
            System.Data.DataTable surrogateBlueprint = null;
            System.Data.DataTable surrogateSet = null;
            
            // Any other source, including a DataSet with no tables, leaves both tables null, and
            // the method returns null.
            if (datasource is System.Data.DataTable)
            {
                // The new table copies only the name. The source table is read for its columns and
                // never changed.
                surrogateBlueprint = new System.Data.DataTable(((System.Data.DataTable)datasource).TableName);
                surrogateSet = (System.Data.DataTable)datasource;
            }
            else if (datasource is System.Data.DataSet && ((System.Data.DataSet)datasource).Tables.Count > 0)
            {
                if (dataMember != null)
                {
                    surrogateBlueprint = new System.Data.DataTable(dataMember);
                }
                else
                {
                    surrogateBlueprint = new System.Data.DataTable(((System.Data.DataSet)datasource).Tables[0].TableName);
                }
                surrogateSet = ((System.Data.DataSet)datasource).Tables[0];
            }
            
            if (surrogateBlueprint != null && surrogateSet != null)
            {
                // A source with no columns yields null rather than an empty table.
                int colCount = surrogateSet.Columns.Count;
                if (colCount > 0)
                {
                    foreach (System.Data.DataColumn dc in surrogateSet.Columns)
                    {
                        surrogateBlueprint.Columns.Add(dc.ColumnName, dc.DataType);
                    }

                    // Generate some sample data

                    for (int i = 0; i < 5; i++)
                    {
                        // One value per column. Columns whose type has no entry in the lookup keep
                        // null in that slot.
                        object[] row = new object[colCount];

                        for (int j = 0; j < row.Length; j++)
                        {
                            // Example: an Int32 column finds the numeric samples, so row i = 2
                            // gets 30 plus 0 to 29. A DateTime column gets the date i days after
                            // the captured instant.
                            object[] samples = surrogateTableData[surrogateBlueprint.Columns[j].DataType.FullName] as object[];
                            if (samples != null)
                            {
                                if (samples[i] is int)
                                    row[j] = (int)samples[i] + rng.Next(30);
                                else
                                    row[j] = samples[i];
                            }
                        }
                        // Rows.Add takes the values in column order, which matches the order the
                        // columns were copied.
                        surrogateBlueprint.Rows.Add(row);
                    }
                }
                else
                    surrogateBlueprint = null;
            }

            // Null when the source was unusable or had no columns; otherwise the filled table.
            return surrogateBlueprint;
        }
		
		/// <summary>
		/// Paint element of b1, the box used for list boxes. The setter replaces b1's object rather
		/// than editing the existing one.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement ListBoxPE 
		{
			get
			{
				return ((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE;
			}
			set
			{
				((Infragistics.UltraChart.Core.Primitives.Primitive)b1).PE = value;
			}
		}

		/// <summary>
		/// Paint element of b2, the box for tabs in their normal state.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TabNormalPE 
		{
			get
			{
				return ((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE;
			}
			set
			{
				((Infragistics.UltraChart.Core.Primitives.Primitive)b2).PE = value;
			}
		}

		/// <summary>
		/// Paint element of b3, the box for hovered tabs. The setter does not update the four title
		/// editors, which keep the object assigned in the constructor.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TabOverPE
		{
			get
			{
				return ((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE;
			}
			set
			{
				((Infragistics.UltraChart.Core.Primitives.Primitive)b3).PE = value;
			}
		}

		/// <summary>
		/// Fill used by the grid and the four title editors.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TextPropBarPE
		{
			get
			{
				return _TextPropBarPE;
			}
			set
			{
				_TextPropBarPE = value;
				// Assigning here replaces the b3 object the titles got in the constructor, so
				// after this they follow the new value instead of TabOverPE.
				gridControl1.PE = titleWithFont1.PE = titleWithFont2.PE = titleWithFont3.PE = titleWithFont4.PE = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer-created components only on an explicit dispose, then lets the
			// base control release the rest.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
    }
}
