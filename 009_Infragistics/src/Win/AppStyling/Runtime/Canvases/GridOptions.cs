/*
 * Builds an options panel that lets a user change the look and behaviour of a sample UltraGrid,
 * and keeps each choice in the shared CanvasBase.CanvasOptions settings under the GridCanvas
 * section. Assigning Grid first replaces the designer's string item values with grid enum values.
 * It then optionally resets the stored section, and ResetProperties copies every stored setting
 * into the checkboxes and option sets. Those assignments can raise the controls' change events,
 * and each handler applies its setting to the grid's DisplayLayout and writes it back to
 * CanvasOptions. The empty-message choices swap the grid's data source between null, a generated
 * 30-row parent/child DataSet and an empty one, after which the sample error markers are
 * reapplied.
 */
using System;

using System.Drawing;


using System.ComponentModel;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

using Infragistics.Win.UltraWinGrid;

using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// Internal panel kept off the designer toolbox; the grid it drives is supplied from outside
	/// through Grid and is never created here.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal class GridOptions : System.Windows.Forms.UserControl
	{
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Kinds of empty-grid message offered by optEmptyMessages; ResetOptionDataValues stores
        /// one of these in each item, in this order, and optEmptyMessages_ValueChanged casts the
        /// checked item's value back to this type.
        /// </summary>
        private enum emptyMessageType
        {
            None,
            NoDataSource,
            NoVisibleRows,
            NoRowsInDataSource
        }

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optView;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowEmptyRows;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowFiltering;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optFiltering;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowSummaries;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optSummaries;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowErrors;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowGroupByBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowFixedHeaders;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optAddRow;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowAddNew;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowSummaryIcon;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowAddNewBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowPrompts;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowRowScrollRegion;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowColScrollRegion;
		/// <summary>
		/// Grid being configured; it stays null until the Grid property is set, and the event
		/// handlers assume it has been assigned.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid grid;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoSizeColumns;
        private Infragistics.Win.Misc.UltraButton btnLoadDefaults;
		private string[] names = {    "Aslan",    "Biff",   "Cecilia",   "Destiny",   "Edalene",  "Flynn",   "Gustavo",  "Habib", "Ishmael",   "Julie", "Kratos",   "Lucy",   "Maxwell",  "Nikita", "Orestes",  "Phillipe", "Qiao", "Rand",  "Samson", "Thelma", "Umeko",  "Venya", "Wycliff", "Xavier", "Yanka", "Zentavious"};
		/// <summary>
		/// Column types passed to DummyDataCreator.GetData each time CreateDataSet builds sample
		/// data.
		/// </summary>
		private Type[] columnTypes = { typeof(string), 
										 typeof(bool),
										 typeof(Int32),
										 typeof(double),
										 typeof(decimal), 
										 typeof(DateTime),
										 typeof(Color),
                                         typeof(Image),
                                         typeof(Int32)};
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUseFilterProvider;
        /// <summary>
        /// Filter dialog provider created inside the components container; the filter-provider
        /// checkbox handler and ResetProperties attach it to the grid's Override or remove it.
        /// </summary>
        private Infragistics.Win.SupportDialogs.FilterUIProvider.UltraGridFilterUIProvider ultraGridFilterUIProvider1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowHeaderCheckBoxes;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowGroupHeader;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optEmptyMessages;
        /// <summary>
        /// Name of the CanvasOptions section that holds every grid setting; ResetSection with this
        /// name restores that section's defaults before the controls are reloaded.
        /// </summary>
        private const string GRID_SECTION_NAME = "GridCanvas";

        /// <summary>
        /// Disposing the components container also disposes the filter UI provider, which was
        /// created inside it.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
        /// <summary>
        /// Designer-built layout: two tabs keyed Appearance and Functionality, whose keys
        /// LocalizeStrings uses, and option items with placeholder string values that
        /// ResetOptionDataValues later overwrites. Each checkbox's change handler is wired only
        /// after its starting Checked value is set, so those first values do not reach the
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridOptions));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optView = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkShowGroupHeader = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowHeaderCheckBoxes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowEmptyRows = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowErrors = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowGroupByBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowFixedHeaders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowPrompts = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowRowScrollRegion = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkShowColScrollRegion = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAutoSizeColumns = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.optEmptyMessages = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkUseFilterProvider = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAllowFiltering = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.optFiltering = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkAllowSummaries = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.optSummaries = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.chkShowSummaryIcon = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkShowAddNewBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAllowAddNew = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.optAddRow = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLoadDefaults = new Infragistics.Win.Misc.UltraButton();
            this.ultraGridFilterUIProvider1 = new Infragistics.Win.SupportDialogs.FilterUIProvider.UltraGridFilterUIProvider(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGroupHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowHeaderCheckBoxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowEmptyRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGroupByBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowFixedHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPrompts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowRowScrollRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowColScrollRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSizeColumns)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optEmptyMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseFilterProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSummaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optSummaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSummaryIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAddNewBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optAddRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox2);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.optView);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.UseAppStyling = false;
            // 
            // optView
            // 
            resources.ApplyResources(this.optView, "optView");
            this.optView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = "CardView";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "Flat";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "Hierarchical";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = "OutlookGroupBy";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            this.optView.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.optView.ItemSpacingVertical = 5;
            this.optView.Name = "optView";
            this.optView.UseAppStyling = false;
            this.optView.ValueChanged += new System.EventHandler(this.optView_ValueChanged);
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox2.Appearance = appearance2;
            this.ultraGroupBox2.Controls.Add(this.chkShowGroupHeader);
            this.ultraGroupBox2.Controls.Add(this.chkShowHeaderCheckBoxes);
            this.ultraGroupBox2.Controls.Add(this.chkShowEmptyRows);
            this.ultraGroupBox2.Controls.Add(this.chkShowErrors);
            this.ultraGroupBox2.Controls.Add(this.chkShowGroupByBox);
            this.ultraGroupBox2.Controls.Add(this.chkShowFixedHeaders);
            this.ultraGroupBox2.Controls.Add(this.chkShowPrompts);
            this.ultraGroupBox2.Controls.Add(this.chkShowRowScrollRegion);
            this.ultraGroupBox2.Controls.Add(this.chkShowColScrollRegion);
            this.ultraGroupBox2.Controls.Add(this.chkAutoSizeColumns);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.UseAppStyling = false;
            // 
            // chkShowGroupHeader
            // 
            resources.ApplyResources(this.chkShowGroupHeader, "chkShowGroupHeader");
            this.chkShowGroupHeader.Name = "chkShowGroupHeader";
            this.chkShowGroupHeader.UseAppStyling = false;
            this.chkShowGroupHeader.CheckedChanged += new System.EventHandler(this.chkShowGroupHeader_CheckedChanged);
            // 
            // chkShowHeaderCheckBoxes
            // 
            resources.ApplyResources(this.chkShowHeaderCheckBoxes, "chkShowHeaderCheckBoxes");
            this.chkShowHeaderCheckBoxes.Name = "chkShowHeaderCheckBoxes";
            this.chkShowHeaderCheckBoxes.UseAppStyling = false;
            this.chkShowHeaderCheckBoxes.CheckedChanged += new System.EventHandler(this.chkShowHeaderCheckBoxes_CheckedChanged);
            // 
            // chkShowEmptyRows
            // 
            resources.ApplyResources(this.chkShowEmptyRows, "chkShowEmptyRows");
            this.chkShowEmptyRows.Name = "chkShowEmptyRows";
            this.chkShowEmptyRows.UseAppStyling = false;
            this.chkShowEmptyRows.CheckedChanged += new System.EventHandler(this.chkShowEmptyRows_CheckedChanged);
            // 
            // chkShowErrors
            // 
            resources.ApplyResources(this.chkShowErrors, "chkShowErrors");
            this.chkShowErrors.Name = "chkShowErrors";
            this.chkShowErrors.UseAppStyling = false;
            this.chkShowErrors.CheckedChanged += new System.EventHandler(this.chkShowErrors_CheckedChanged);
            // 
            // chkShowGroupByBox
            // 
            resources.ApplyResources(this.chkShowGroupByBox, "chkShowGroupByBox");
            this.chkShowGroupByBox.Name = "chkShowGroupByBox";
            this.chkShowGroupByBox.UseAppStyling = false;
            this.chkShowGroupByBox.CheckedChanged += new System.EventHandler(this.chkShowGroupByBox_CheckedChanged);
            // 
            // chkShowFixedHeaders
            // 
            resources.ApplyResources(this.chkShowFixedHeaders, "chkShowFixedHeaders");
            this.chkShowFixedHeaders.Name = "chkShowFixedHeaders";
            this.chkShowFixedHeaders.UseAppStyling = false;
            this.chkShowFixedHeaders.CheckedChanged += new System.EventHandler(this.chkShowFixedHeaders_CheckedChanged);
            // 
            // chkShowPrompts
            // 
            resources.ApplyResources(this.chkShowPrompts, "chkShowPrompts");
            this.chkShowPrompts.Name = "chkShowPrompts";
            this.chkShowPrompts.UseAppStyling = false;
            this.chkShowPrompts.CheckedChanged += new System.EventHandler(this.chkShowPrompts_CheckedChanged);
            // 
            // chkShowRowScrollRegion
            // 
            resources.ApplyResources(this.chkShowRowScrollRegion, "chkShowRowScrollRegion");
            this.chkShowRowScrollRegion.Name = "chkShowRowScrollRegion";
            this.chkShowRowScrollRegion.UseAppStyling = false;
            this.chkShowRowScrollRegion.CheckedChanged += new System.EventHandler(this.chkShowRowScrollRegion_CheckedChanged);
            // 
            // chkShowColScrollRegion
            // 
            resources.ApplyResources(this.chkShowColScrollRegion, "chkShowColScrollRegion");
            this.chkShowColScrollRegion.Name = "chkShowColScrollRegion";
            this.chkShowColScrollRegion.UseAppStyling = false;
            this.chkShowColScrollRegion.CheckedChanged += new System.EventHandler(this.chkShowColScrollRegion_CheckedChanged);
            // 
            // chkAutoSizeColumns
            // 
            resources.ApplyResources(this.chkAutoSizeColumns, "chkAutoSizeColumns");
            this.chkAutoSizeColumns.Name = "chkAutoSizeColumns";
            this.chkAutoSizeColumns.UseAppStyling = false;
            this.chkAutoSizeColumns.CheckedChanged += new System.EventHandler(this.chkAutoSizeColumns_CheckedChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox6);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox3);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox4);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox5);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraGroupBox6
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox6.Appearance = appearance3;
            this.ultraGroupBox6.Controls.Add(this.optEmptyMessages);
            resources.ApplyResources(this.ultraGroupBox6, "ultraGroupBox6");
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.UseAppStyling = false;
            // 
            // optEmptyMessages
            // 
            this.optEmptyMessages.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem17.DataValue = "None";
            resources.ApplyResources(valueListItem17, "valueListItem17");
            valueListItem17.ForceApplyResources = "";
            valueListItem18.DataValue = "NoDataSource";
            resources.ApplyResources(valueListItem18, "valueListItem18");
            valueListItem18.ForceApplyResources = "";
            valueListItem19.DataValue = "NoVisibleRows";
            resources.ApplyResources(valueListItem19, "valueListItem19");
            valueListItem19.ForceApplyResources = "";
            valueListItem20.DataValue = "NoRowsInDataSource";
            resources.ApplyResources(valueListItem20, "valueListItem20");
            valueListItem20.ForceApplyResources = "";
            this.optEmptyMessages.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20});
            this.optEmptyMessages.ItemSpacingVertical = 5;
            resources.ApplyResources(this.optEmptyMessages, "optEmptyMessages");
            this.optEmptyMessages.Name = "optEmptyMessages";
            this.optEmptyMessages.UseAppStyling = false;
            this.optEmptyMessages.ValueChanged += new System.EventHandler(this.optEmptyMessages_ValueChanged);
            // 
            // ultraGroupBox3
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox3.Appearance = appearance4;
            this.ultraGroupBox3.Controls.Add(this.chkUseFilterProvider);
            this.ultraGroupBox3.Controls.Add(this.chkAllowFiltering);
            this.ultraGroupBox3.Controls.Add(this.optFiltering);
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.UseAppStyling = false;
            // 
            // chkUseFilterProvider
            // 
            this.chkUseFilterProvider.Checked = true;
            this.chkUseFilterProvider.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkUseFilterProvider, "chkUseFilterProvider");
            this.chkUseFilterProvider.Name = "chkUseFilterProvider";
            this.chkUseFilterProvider.UseAppStyling = false;
            this.chkUseFilterProvider.CheckedChanged += new System.EventHandler(this.chkUseFilterProvider_CheckedChanged);
            // 
            // chkAllowFiltering
            // 
            this.chkAllowFiltering.Checked = true;
            this.chkAllowFiltering.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkAllowFiltering, "chkAllowFiltering");
            this.chkAllowFiltering.Name = "chkAllowFiltering";
            this.chkAllowFiltering.UseAppStyling = false;
            this.chkAllowFiltering.CheckedChanged += new System.EventHandler(this.chkAllowFiltering_CheckedChanged);
            // 
            // optFiltering
            // 
            this.optFiltering.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem5.DataValue = "FilterRow";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            valueListItem5.ForceApplyResources = "";
            valueListItem6.DataValue = "HeaderIcons";
            resources.ApplyResources(valueListItem6, "valueListItem6");
            valueListItem6.ForceApplyResources = "";
            this.optFiltering.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6});
            this.optFiltering.ItemSpacingVertical = 5;
            resources.ApplyResources(this.optFiltering, "optFiltering");
            this.optFiltering.Name = "optFiltering";
            this.optFiltering.UseAppStyling = false;
            this.optFiltering.ValueChanged += new System.EventHandler(this.optFiltering_ValueChanged);
            // 
            // ultraGroupBox4
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox4.Appearance = appearance5;
            this.ultraGroupBox4.Controls.Add(this.chkAllowSummaries);
            this.ultraGroupBox4.Controls.Add(this.optSummaries);
            this.ultraGroupBox4.Controls.Add(this.chkShowSummaryIcon);
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.UseAppStyling = false;
            // 
            // chkAllowSummaries
            // 
            this.chkAllowSummaries.Checked = false;
            this.chkAllowSummaries.CheckState = System.Windows.Forms.CheckState.Unchecked;
            resources.ApplyResources(this.chkAllowSummaries, "chkAllowSummaries");
            this.chkAllowSummaries.Name = "chkAllowSummaries";
            this.chkAllowSummaries.UseAppStyling = false;
            this.chkAllowSummaries.CheckedChanged += new System.EventHandler(this.chkAllowSummaries_CheckedChanged);
            // 
            // optSummaries
            // 
            this.optSummaries.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem7.DataValue = "Top";
            resources.ApplyResources(valueListItem7, "valueListItem7");
            valueListItem7.ForceApplyResources = "";
            valueListItem8.DataValue = "Bottom";
            resources.ApplyResources(valueListItem8, "valueListItem8");
            valueListItem8.ForceApplyResources = "";
            valueListItem9.DataValue = "InGroupByRows";
            resources.ApplyResources(valueListItem9, "valueListItem9");
            valueListItem9.ForceApplyResources = "";
            this.optSummaries.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem7,
            valueListItem8,
            valueListItem9});
            this.optSummaries.ItemSpacingVertical = 5;
            resources.ApplyResources(this.optSummaries, "optSummaries");
            this.optSummaries.Name = "optSummaries";
            this.optSummaries.UseAppStyling = false;
            this.optSummaries.ValueChanged += new System.EventHandler(this.optSummaries_ValueChanged);
            // 
            // chkShowSummaryIcon
            // 
            resources.ApplyResources(this.chkShowSummaryIcon, "chkShowSummaryIcon");
            this.chkShowSummaryIcon.Name = "chkShowSummaryIcon";
            this.chkShowSummaryIcon.UseAppStyling = false;
            this.chkShowSummaryIcon.CheckedChanged += new System.EventHandler(this.chkShowSummaryIcon_CheckedChanged);
            // 
            // ultraGroupBox5
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox5.Appearance = appearance6;
            this.ultraGroupBox5.Controls.Add(this.chkShowAddNewBox);
            this.ultraGroupBox5.Controls.Add(this.chkAllowAddNew);
            this.ultraGroupBox5.Controls.Add(this.optAddRow);
            resources.ApplyResources(this.ultraGroupBox5, "ultraGroupBox5");
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.UseAppStyling = false;
            // 
            // chkShowAddNewBox
            // 
            resources.ApplyResources(this.chkShowAddNewBox, "chkShowAddNewBox");
            this.chkShowAddNewBox.Name = "chkShowAddNewBox";
            this.chkShowAddNewBox.UseAppStyling = false;
            this.chkShowAddNewBox.CheckedChanged += new System.EventHandler(this.chkShowAddNewBox_CheckedChanged);
            // 
            // chkAllowAddNew
            // 
            this.chkAllowAddNew.Checked = true;
            this.chkAllowAddNew.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkAllowAddNew, "chkAllowAddNew");
            this.chkAllowAddNew.Name = "chkAllowAddNew";
            this.chkAllowAddNew.UseAppStyling = false;
            this.chkAllowAddNew.CheckedChanged += new System.EventHandler(this.chkAllowAddNew_CheckedChanged);
            // 
            // optAddRow
            // 
            this.optAddRow.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem10.DataValue = "HideAddRow";
            resources.ApplyResources(valueListItem10, "valueListItem10");
            valueListItem10.ForceApplyResources = "";
            valueListItem11.DataValue = "FixedAddRow";
            resources.ApplyResources(valueListItem11, "valueListItem11");
            valueListItem11.ForceApplyResources = "";
            valueListItem12.DataValue = "TemplateAddRow";
            resources.ApplyResources(valueListItem12, "valueListItem12");
            valueListItem12.ForceApplyResources = "";
            this.optAddRow.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem10,
            valueListItem11,
            valueListItem12});
            this.optAddRow.ItemSpacingVertical = 5;
            resources.ApplyResources(this.optAddRow, "optAddRow");
            this.optAddRow.Name = "optAddRow";
            this.optAddRow.UseAppStyling = false;
            this.optAddRow.ValueChanged += new System.EventHandler(this.optAddRow_ValueChanged);
            // 
            // ultraTabControl1
            // 
            resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "Appearance";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "Functionality";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.UseAppStyling = false;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnLoadDefaults);
            this.panel1.Controls.Add(this.ultraTabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnLoadDefaults
            // 
            resources.ApplyResources(this.btnLoadDefaults, "btnLoadDefaults");
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            appearance7.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnLoadDefaults.Appearance = appearance7;
            this.btnLoadDefaults.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
            appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnLoadDefaults.HotTrackAppearance = appearance8;
            this.btnLoadDefaults.Name = "btnLoadDefaults";
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            this.btnLoadDefaults.PressedAppearance = appearance9;
            this.btnLoadDefaults.ShowFocusRect = false;
            this.btnLoadDefaults.ShowOutline = false;
            this.btnLoadDefaults.UseAppStyling = false;
            this.btnLoadDefaults.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnLoadDefaults.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnLoadDefaults.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnLoadDefaults.Click += new System.EventHandler(this.btnLoadDefaults_Click);
            // 
            // GridOptions
            // 
            this.Controls.Add(this.panel1);
            this.Name = "GridOptions";
            resources.ApplyResources(this, "$this");
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGroupHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowHeaderCheckBoxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowEmptyRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowGroupByBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowFixedHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPrompts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowRowScrollRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowColScrollRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSizeColumns)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optEmptyMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseFilterProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSummaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optSummaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSummaryIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAddNewBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowAddNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optAddRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// LocalizeStrings writes captions onto controls that InitializeComponent creates, so it
		/// must run second.
		/// </summary>
		public GridOptions() 
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			LocalizeStrings();
		}

		
		/// <summary>
		/// Assigning a grid rebinds the whole panel to it; the getter returns only what was last
		/// assigned.
		/// </summary>
		public Infragistics.Win.UltraWinGrid.UltraGrid Grid
		{
			get
			{
				return grid;
			}
			set
			{
				this.grid = value;

				// Must come before ResetProperties: the filtering, add-row and empty-message
				// handlers cast the checked item's value to an enum, and that cast fails while the
				// items still hold the designer's strings.
				ResetOptionDataValues();

                // When defaults are requested, the stored grid section is wiped, so the controls
                // below load default values rather than the last saved ones.
                if (CanvasBase.ShouldUseDefaults)
                    CanvasBase.CanvasOptions.ResetSection(GRID_SECTION_NAME);
                
 				this.ResetProperties();
			}
		}

		/// <summary>
		/// Restores the stored grid section to defaults every time and then reloads every control
		/// from it; the Load Defaults button calls this.
		/// </summary>
		public void ResetLayout( )
		{			
            CanvasBase.CanvasOptions.ResetSection(GRID_SECTION_NAME);

			this.ResetProperties();
		}

		/// <summary>
		/// Item order here must match the designer order that ResetProperties and LocalizeStrings
		/// index into; for example, optAddRow index 2 is the template add row in all three places.
		/// </summary>
		private void ResetOptionDataValues()
		{
			// since resource files can no longer be reused, we have to set these 
			// values programatically
			// for filtering type, the valuelist items correspond to the FilterUITypes
			this.optFiltering.Items[0].DataValue = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
			this.optFiltering.Items[1].DataValue = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;

			// for summary type, the valuelist items correspond to the summary display areas
			this.optSummaries.Items[0].DataValue = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Top;
			this.optSummaries.Items[1].DataValue = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
			this.optSummaries.Items[2].DataValue = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.InGroupByRows;

			// for addrow type, the valuelist items correspond to the allow addnew values
			this.optAddRow.Items[0].DataValue = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.optAddRow.Items[1].DataValue = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
			this.optAddRow.Items[2].DataValue = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;

			// empty messages options
			this.optEmptyMessages.Items[0].DataValue = GridOptions.emptyMessageType.None;
			this.optEmptyMessages.Items[1].DataValue = GridOptions.emptyMessageType.NoDataSource;
			this.optEmptyMessages.Items[2].DataValue = GridOptions.emptyMessageType.NoVisibleRows;
			this.optEmptyMessages.Items[3].DataValue = GridOptions.emptyMessageType.NoRowsInDataSource;
		}

        private bool ShouldEnablePrompts()
        {
            // Row prompts only matter for the special rows, so the checkbox is enabled only when
            // add-new is on with the template item chosen, or filtering is on with the filter row
            // chosen. The string comparisons work because enum ToString returns the member name;
            // for example, AllowAddNew.TemplateOnTop gives "TemplateOnTop".
            return ( this.chkAllowAddNew.Checked && null != this.optAddRow.CheckedItem && "TemplateOnTop" == this.optAddRow.CheckedItem.DataValue.ToString() )
                || ( this.chkAllowFiltering.Checked && null != this.optFiltering.CheckedItem && "FilterRow" == this.optFiltering.CheckedItem.DataValue.ToString() );
        }

		/// <summary>
		/// Copies each stored CanvasOptions value into its control, and does nothing when no grid
		/// is set. Setting a control can fire its change handler, which then pushes the value to
		/// the grid and saves it again.
		/// </summary>
		private void ResetProperties()
		{
			if (null == grid)
				return;

			// An open row edit template on the active row is closed before the layout underneath
			// it is changed.
			Infragistics.Win.UltraWinGrid.UltraGridRowEditTemplate rowEditTemplate = ( null != grid.ActiveRow ) ? grid.ActiveRow.RowEditTemplateResolved : null;
			if ( null != rowEditTemplate )
				rowEditTemplate.Close( false );

			// view
			switch (CanvasBase.CanvasOptions.Grid_View)
			{
				// card view    
				case "CardView":
					// Indices follow the designer item order: 0 CardView, 1 Flat, 2 Hierarchical,
					// 3 OutlookGroupBy. Any stored view this switch does not recognise falls to
					// Flat.
					this.optView.CheckedIndex = 0;
					break;

				// hierarchical
				case "Hierarchical":
					this.optView.CheckedIndex = 2;
					break;

					// groupby
				case "OutlookGroupBy":
					this.optView.CheckedIndex = 3;
					break;

					// flat
				default :
					this.optView.CheckedIndex = 1;
					break;
			}

			// allowfiltering
			bool allowFiltering = CanvasBase.CanvasOptions.Grid_AllowFiltering;
			if (allowFiltering)
			{
				this.chkAllowFiltering.Checked = true;
				this.optFiltering.Enabled = true;
				this.chkUseFilterProvider.Enabled = true;
				// Any filter type other than FilterRow, HeaderIcons for instance, selects item 1.
				Infragistics.Win.UltraWinGrid.FilterUIType filterUI = CanvasBase.CanvasOptions.Grid_FilterType;
				if (filterUI == Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow)
				{
					this.optFiltering.CheckedIndex = 0;
				}
				else
				{
					this.optFiltering.CheckedIndex = 1;
				}
			}
			else
			{
				this.chkAllowFiltering.Checked = false;
				this.optFiltering.Enabled = false;
				// With filtering off, the option set is reset to the filter-row item and disabled
				// along with the provider checkbox.
				this.optFiltering.CheckedIndex = 0;
				this.chkUseFilterProvider.Enabled = false;
			}

			chkUseFilterProvider.Checked = CanvasBase.CanvasOptions.Grid_UseFilterProvider;
			// The provider is also attached directly here, because assigning an unchanged Checked
			// value may not raise the checkbox's handler.
			if ( chkUseFilterProvider.Checked )
                this.grid.DisplayLayout.Override.FilterUIProvider = this.ultraGridFilterUIProvider1;

			// allow summaries
			bool allowsummaries = CanvasBase.CanvasOptions.Grid_AllowSummaries;
			if (allowsummaries)
			{
				this.chkAllowSummaries.Checked = true;
				this.optSummaries.Enabled = true;
				this.chkShowSummaryIcon.Enabled = true;
			}
			else
			{
				this.chkAllowSummaries.Checked = false;
				this.optSummaries.Enabled = false;
				// The icon checkbox is cleared here, but it is assigned again from the stored
				// ShowSummaryIcon value further down.
				this.chkShowSummaryIcon.Checked = false;
				this.optSummaries.CheckedIndex = 0;
			}

			// summaries             
			switch (CanvasBase.CanvasOptions.Grid_SummaryType)
			{
					// top
				case Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Top :
				// The fixed variants share the plain items: TopFixed selects 0 and BottomFixed
				// selects 1, and any area not listed falls back to item 0.
				case Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.TopFixed :
					this.optSummaries.CheckedIndex = 0;
					break;
			
					// bottom
				case Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom :
				case Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed :
					this.optSummaries.CheckedIndex = 1;
					break;

					// ingroupbyrows
				case Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.InGroupByRows :
					this.optSummaries.CheckedIndex = 2;
					break;

                default :
                    this.optSummaries.CheckedIndex = 0;
                    break;
            }

			// allowaddrow
			bool allowaddrow = CanvasBase.CanvasOptions.Grid_AllowAddRow;
			if (allowaddrow)
			{
				this.chkAllowAddNew.Checked = true;
				this.optAddRow.Enabled = true;
			}
			else
			{
				this.chkAllowAddNew.Checked = false;
				this.optAddRow.Enabled = false;
			}

			// addrow type
			switch (CanvasBase.CanvasOptions.Grid_AddRowType)
			{
					// hidden
				case Infragistics.Win.UltraWinGrid.AllowAddNew.DefaultYes :
				// DefaultYes, No and Yes all select item 0, the hidden add row; both fixed
				// placements select 1, and every template variant selects 2.
				case Infragistics.Win.UltraWinGrid.AllowAddNew.No :
				case Infragistics.Win.UltraWinGrid.AllowAddNew.Yes:
					this.optAddRow.CheckedIndex = 0;
					break;
			
					// static
				case Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnBottom :
				case Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop :
					this.optAddRow.CheckedIndex = 1;
					break;

					// template
				case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom :
				case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop :
				case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTopWithoutSpecialRecordCues:
					this.optAddRow.CheckedIndex = 2;
					break;
				default :
					this.optAddRow.CheckedIndex = 0;
					break;
			}

			this.chkShowEmptyRows.Checked = CanvasBase.CanvasOptions.Grid_ShowEmptyRows;
			this.chkShowGroupByBox.Checked = CanvasBase.CanvasOptions.Grid_ShowGroupByBox;
			this.chkShowFixedHeaders.Checked = CanvasBase.CanvasOptions.Grid_ShowFixedHeaders;
			this.chkShowSummaryIcon.Checked = CanvasBase.CanvasOptions.Grid_ShowSummaryIcon;
			this.chkShowAddNewBox.Checked = CanvasBase.CanvasOptions.Grid_ShowAddNewBox;

			// showErrors
			bool showErrors = CanvasBase.CanvasOptions.Grid_ShowErrors;

			// Errors are shown when either the stored option is on or the grid already has
			// data-error support turned on; row 0 gets a cell error in column 1 and row 1 gets a
			// row error.
			if (showErrors || Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None != grid.DisplayLayout.Override.SupportDataErrorInfo)
			{
				System.Data.DataSet dataSource = grid.DataSource as System.Data.DataSet;
				if (null != dataSource && dataSource.Tables[0].Rows.Count > 0)
				{					
					dataSource.Tables[0].Rows[0].SetColumnError(1, Shared.SR.GetString("Canvases_Grid_CellError"));
					dataSource.Tables[0].Rows[1].RowError = Shared.SR.GetString("Canvases_Grid_RowError");
				}

				this.chkShowErrors.Checked = true;
			}
			else
			{
				System.Data.DataSet dataSource = grid.DataSource as System.Data.DataSet;
		
				if (null != dataSource && dataSource.Tables[0].Rows.Count > 0)
				{
					// Otherwise the error markers on the first two sample rows are cleared.
					dataSource.Tables[0].Rows[0].ClearErrors();
					dataSource.Tables[0].Rows[1].ClearErrors();
				}

				this.chkShowErrors.Checked = false;
			}

			this.chkShowPrompts.Checked = CanvasBase.CanvasOptions.Grid_ShowRowPrompts;
			this.chkShowColScrollRegion.Checked = CanvasBase.CanvasOptions.Grid_ShowColScrollRegion;
			this.chkShowRowScrollRegion.Checked = CanvasBase.CanvasOptions.Grid_ShowRowScrollRegion;
			this.chkAutoSizeColumns.Checked = CanvasBase.CanvasOptions.Grid_StretchColumnsToFill;		
			this.chkShowGroupHeader.Checked = CanvasBase.CanvasOptions.Grid_ShowGroupHeader;

            // Only Always checks the box; any other stored visibility leaves it clear.
            this.chkShowHeaderCheckBoxes.Checked = CanvasBase.CanvasOptions.Grid_HeaderCheckBoxVisibility == HeaderCheckBoxVisibility.Always;

			// Only one message item can be checked, so the stored flags are tested in a fixed
			// priority: no data source, then no visible rows, then no rows in the data source, and
			// otherwise None.
			if (CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage)
				this.optEmptyMessages.CheckedIndex = 1;
			else if (CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage)
				this.optEmptyMessages.CheckedIndex = 2;
			else if (CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage)
				this.optEmptyMessages.CheckedIndex = 3;
			else
				this.optEmptyMessages.CheckedIndex = 0;
		}

		/// <summary>
		/// Captions come from the shared resource strings. Tabs are found by their designer keys
		/// and option items by position, so reordering items in the designer would mislabel them.
		/// </summary>
		private void LocalizeStrings()
		{
			this.btnLoadDefaults.Text = Shared.SR.GetString("Canvases_ResetButton");
			// tabs
			this.ultraTabControl1.Tabs["Appearance"].Text = Shared.SR.GetString("CanvasOptions_Grid_AppearanceTab_Caption");
			this.ultraTabControl1.Tabs["Functionality"].Text = Shared.SR.GetString("CanvasOptions_Grid_FunctionalityTab_Caption");

			// subsections
			this.ultraGroupBox1.Text = Shared.SR.GetString("CanvasOptions_Grid_ViewGroup_Caption");
			this.ultraGroupBox2.Text = Shared.SR.GetString("CanvasOptions_Grid_MiscGroup_Caption");
			this.ultraGroupBox3.Text = Shared.SR.GetString("CanvasOptions_Grid_FilteringGroup_Caption");
			this.ultraGroupBox4.Text = Shared.SR.GetString("CanvasOptions_Grid_SummariesGroup_Caption");
			this.ultraGroupBox5.Text = Shared.SR.GetString("CanvasOptions_Grid_NewRowsGroup_Caption");			
			this.ultraGroupBox6.Text = Shared.SR.GetString("CanvasOptions_Grid_EmptyMessageGroup_Caption");			

			// view
			this.optView.Items[0].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_View_CardView");
			this.optView.Items[1].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_View_Flat");
			this.optView.Items[2].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_View_Hierarchical");
			this.optView.Items[3].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_View_OutlookGroupBy");

			// misc
			this.chkShowEmptyRows.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowEmptyRows");
			this.chkShowErrors.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowErrors");
			this.chkShowGroupByBox.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowGroupBox");
			this.chkShowFixedHeaders.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowFixedHeaders");
			this.chkShowPrompts.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowRowPrompts");
			this.chkShowColScrollRegion.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowColScrollRegion");
			this.chkShowRowScrollRegion.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_ShowRowScrollRegion");
			this.chkAutoSizeColumns.Text = Shared.SR.GetString("CanvasOptions_Grid_Misc_StretchColumnsToFill");
			
			// filtering			
			this.chkAllowFiltering.Text = Shared.SR.GetString("CanvasOptions_Grid_Filtering_AllowFiltering");
			this.optFiltering.Items[0].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_Misc_FilterRow");
			this.optFiltering.Items[1].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_Misc_HeaderIcons");

			// summaries
			this.chkAllowSummaries.Text = Shared.SR.GetString("CanvasOptions_Grid_Summaries_AllowSummaries");
			this.optSummaries.Items[0].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_Summaries_Top");
			this.optSummaries.Items[1].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_Summaries_Bottom");
			this.optSummaries.Items[2].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_Summaries_InGroupByRows");
			this.chkShowSummaryIcon.Text = Shared.SR.GetString("CanvasOptions_Grid_Summaries_ShowSummaryIcon");
			
			// newrows
			this.chkAllowAddNew.Text = Shared.SR.GetString("CanvasOptions_Grid_NewRows_AllowAddRow");
			this.optAddRow.Items[0].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_NewRows_HideAddRow");
			this.optAddRow.Items[1].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_NewRows_FixedAddRow");
			this.optAddRow.Items[2].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_NewRows_TemplateAddRow");
			this.chkShowAddNewBox.Text = Shared.SR.GetString("CanvasOptions_Grid_NewRows_ShowAddNewBox");
			this.chkUseFilterProvider.Text = Shared.SR.GetString("CanvasOptions_Grid_Filtering_UseFilterProvider");

			// empty messages
			this.optEmptyMessages.Items[0].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_EmptyMessages_None");
			this.optEmptyMessages.Items[1].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_EmptyMessages_NoDataSource");
			this.optEmptyMessages.Items[2].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_EmptyMessages_NoVisibleRows");
			this.optEmptyMessages.Items[3].DisplayText = Shared.SR.GetString("CanvasOptions_Grid_EmptyMessages_NoRowsInDataSource");
		}

		/// <summary>
		/// Restores normal sample data after an empty-message mode. A missing source gets a new
		/// 30-row set. A single band, as the empty set leaves, is rebound to a fresh 30-row set.
		/// When there are two bands and band 0 has column filters, only those filters are cleared,
		/// which undoes the no-visible-rows filter.
		/// </summary>
		private void ClearEmptyMessages()
		{
			if (this.grid.DataSource == null)
			{
				this.grid.DataSource = this.CreateDataSet(30);
			}
			else if (this.grid.DisplayLayout.Bands.Count == 1)
			{
				// Unbound columns are dropped and the old binding released before the new 30-row
				// set is attached.
				this.grid.DisplayLayout.Bands[0].Columns.ClearUnbound();
				this.grid.DataSource = null;
				this.grid.DataSource = this.CreateDataSet(30);
			}
			else if (this.grid.DisplayLayout.Bands.Count == 2 && this.grid.DisplayLayout.Bands[0].ColumnFilters.Count > 0)
			{
				this.grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
			}
		}

		/// <summary>
		/// Applies one empty-message mode. It sets the three grid flags and records each one as
		/// true only for DefaultableBoolean.True, so Default is stored as false. It then reshapes
		/// the data so that the chosen message's case occurs.
		/// </summary>
		private void ConfigureEmptyMessageOptions(DefaultableBoolean noDataSourceMessageEnabled,
											      DefaultableBoolean noVisibleRowsMessageEnabled,
												  DefaultableBoolean noRowsInDataSourceMessageEnabled)
		{
			// figure out which option we want
			this.grid.DisplayLayout.NoDataSourceMessageEnabled = noDataSourceMessageEnabled;
			this.grid.DisplayLayout.Override.NoVisibleRowsMessageEnabled = noVisibleRowsMessageEnabled;
			this.grid.DisplayLayout.Override.NoRowsInDataSourceMessageEnabled = noRowsInDataSourceMessageEnabled;

			if (noDataSourceMessageEnabled == DefaultableBoolean.True)			
				CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage = true;
			else
				CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage = false;

			if (noVisibleRowsMessageEnabled == DefaultableBoolean.True)			
				CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage = true;
			else
				CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage = false;
			
			if (noRowsInDataSourceMessageEnabled == DefaultableBoolean.True)			
				CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage = true;
			else
				CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage = false;

			if (noDataSourceMessageEnabled == DefaultableBoolean.False
				&& noVisibleRowsMessageEnabled == DefaultableBoolean.False
				&& noRowsInDataSourceMessageEnabled == DefaultableBoolean.False)
			{
				// All three flags False means no message is wanted, so normal sample data is
				// restored and nothing below runs.
				this.ClearEmptyMessages();
				return;
			}

			// no datasource
			if (noDataSourceMessageEnabled == DefaultableBoolean.True)
			{
				// Removing the data source creates the no-data-source case; the method returns
				// right after, so the other two flags are not acted on even if they are True.
				this.grid.DataSource = null;
				// once the datasource is set to null, some of these props get reset
				foreach (UltraGridBand band in this.grid.DisplayLayout.Bands)
				{                    
					this.grid.DisplayLayout.Bands[0].Columns.ClearUnbound();
				}				
				return;
			}

			// no visible rows
			if (noVisibleRowsMessageEnabled == DefaultableBoolean.True)
			{
				// Sample data is rebuilt when there is no source or no rows, for example when
				// switching from the empty data set, so that the filter below has a column to
				// attach to.
				if ( this.grid.DataSource == null || this.grid.Rows.Count == 0 )
				{
					this.grid.DisplayLayout.Bands[0].Columns.ClearUnbound();
					this.grid.DataSource = CreateDataSet( 30 );
				}

				// Filters band 0 on its first column equalling an empty string, so only rows whose
				// first value is empty stay visible.
				FilterCondition condition = new FilterCondition( 
					this.grid.DisplayLayout.Bands[0].Columns[0], 
					Infragistics.Win.UltraWinGrid.FilterComparisionOperator.Equals, 
					string.Empty );

				this.grid.DisplayLayout.Bands[0].ColumnFilters[0].FilterConditions.Add( condition );
			}

			// no rows in datasource
			if (noRowsInDataSourceMessageEnabled == DefaultableBoolean.True)
			{
				// Binds a zero-row data set, which CreateDataSet builds without a child table, so
				// the grid has columns but no rows.
				this.grid.DataSource = null;
				foreach (UltraGridBand band in this.grid.DisplayLayout.Bands)
				{
					band.Columns.ClearUnbound();
				}				
				this.grid.DataSource = CreateDataSet( 0 );
			}
		}

		/// <summary>
		/// Builds a DataSet from DummyDataCreator rows. For 30 rows it holds the 30-row table plus
		/// a copy named Child; for 0 rows only the empty table is added.
		/// </summary>
		private System.Data.DataSet CreateDataSet( int numberOfRows )
		{			
			System.Data.DataSet ds = new System.Data.DataSet();
			System.Data.DataTable dt = DummyDataCreator.GetData( numberOfRows, this.columnTypes );
			ds.Tables.Add( dt );

			if ( numberOfRows > 0 )
			{
				System.Data.DataTable child = dt.Copy();
				child.TableName = "Child";
				ds.Tables.Add( child );
				// The relation pairs each parent row with the child rows that have the same
				// first-column value, which gives the bound grid a second band.
				ds.Relations.Add( dt.Columns[0], child.Columns[0] );
			}

			return ds;
		}

		/// <summary>
		/// Sets or removes the sample error markers to match chkShowErrors, reloads row data so the
		/// grid picks up the change, and saves the setting. Without a DataSet it only saves; with
		/// no tables or an empty first table it returns before saving.
		/// </summary>
		private void VerifyShowErrors( )
		{
			System.Data.DataSet dataSource = grid.DataSource as System.Data.DataSet;

			if (null != dataSource)
			{
				if ( dataSource.Tables.Count == 0 || dataSource.Tables[0].Rows.Count == 0 )
					return;

				if (this.chkShowErrors.Checked)
				{
					dataSource.Tables[0].Rows[0].SetColumnError(1, Shared.SR.GetString("Canvases_Grid_CellError"));
					dataSource.Tables[0].Rows[1].RowError = Shared.SR.GetString("Canvases_Grid_RowError");
				}
				else
				{
					dataSource.Tables[0].Rows[0].ClearErrors();
					dataSource.Tables[0].Rows[1].ClearErrors();
				}

				grid.Rows.Refresh( Infragistics.Win.UltraWinGrid.RefreshRow.ReloadData );
			}

			CanvasBase.CanvasOptions.Grid_ShowErrors = this.chkShowErrors.Checked;
		}

		#region Event Handlers
		/// <summary>
		/// Enables the filter option set and provider checkbox only while filtering is allowed,
		/// switches the grid's row filtering to match, and re-evaluates whether prompts apply.
		/// </summary>
		private void chkAllowFiltering_CheckedChanged(object sender, System.EventArgs e)
		{
			// if allowfiltering changed to true, then allow user to
			// turn on/off filter row or header icons
			if (this.chkAllowFiltering.Checked)
			{
				this.optFiltering.Enabled = true;
                this.chkUseFilterProvider.Enabled = true;

				this.grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
			}
			else
			{
				this.optFiltering.Enabled = false;
                this.chkUseFilterProvider.Enabled = false;

				this.grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;				
			}

            this.chkShowPrompts.Enabled = this.ShouldEnablePrompts( );

			CanvasBase.CanvasOptions.Grid_AllowFiltering = this.chkAllowFiltering.Checked;
		}

		private void chkAllowSummaries_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkAllowSummaries.Checked)
			{
				this.optSummaries.Enabled = true;
				this.chkShowSummaryIcon.Enabled = true;
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				// Summaries are added only when band 0 has none, so repeated toggling does not
				// stack duplicate Sum and Average entries.
				if ( 0 == band.Summaries.Count )
				{
					band.Summaries.Add( Infragistics.Win.UltraWinGrid.SummaryType.Sum, band.Columns[ "Int32 1" ] );
					band.Summaries.Add( Infragistics.Win.UltraWinGrid.SummaryType.Average, band.Columns[ "Decimal 1" ] );
				}
				// Calling the display-area handler directly reapplies the area that is already
				// selected, since the option value itself has not changed.
				this.optSummaries_ValueChanged( this.optSummaries, EventArgs.Empty );
			}
			else
			{
				this.optSummaries.Enabled = false;
				this.chkShowSummaryIcon.Enabled = false;
				// Turning summaries off removes every summary from band 0, so the next time they
				// are turned on the default two are added again.
				this.grid.DisplayLayout.Bands[0].Summaries.Clear( );
			}

			CanvasBase.CanvasOptions.Grid_AllowSummaries = this.chkAllowSummaries.Checked;
		}

		private void chkAllowAddNew_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkAllowAddNew.Checked)
			{
				this.optAddRow.Enabled = true;
				this.chkShowAddNewBox.Enabled = true;

				// With nothing checked, selecting item 0 raises the option set's own handler;
				// otherwise that handler is called directly so the existing choice is reapplied to
				// the grid.
				if (this.optAddRow.CheckedItem == null)
					this.optAddRow.CheckedIndex = 0;
				else
					this.optAddRow_ValueChanged(this.optAddRow, EventArgs.Empty);
			}
			else
			{
				this.optAddRow.Enabled = false;
				this.chkShowAddNewBox.Enabled = false;

				// Disallowing new rows also unchecks and hides the add-new box.
				this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
				this.chkShowAddNewBox.Checked = false;
				this.grid.DisplayLayout.AddNewBox.Hidden = true;
			}

            this.chkShowPrompts.Enabled = this.ShouldEnablePrompts( );

			CanvasBase.CanvasOptions.Grid_AllowAddRow = this.chkAllowAddNew.Checked;
		}

		/// <summary>
		/// The group-by box checkbox is enabled only in the OutlookGroupBy view and only while the
		/// stored ShowGroupByBox option is on. CardView and Flat use a single band, Hierarchical
		/// and OutlookGroupBy use multiple bands, and only CardView turns on card display for band
		/// 0.
		/// </summary>
		private void optView_ValueChanged(object sender, System.EventArgs e)
		{
			// enable groupbylayout only if the setting allows and it is applicable
            // only in the groupby view
			if ( (optView.CheckedItem.DataValue.ToString() == "OutlookGroupBy")
				&& (CanvasBase.CanvasOptions.Grid_ShowGroupByBox))				
				this.chkShowGroupByBox.Enabled = true;
			else
				this.chkShowGroupByBox.Enabled = false;

			switch (optView.CheckedItem.DataValue.ToString())
			{
					// card view
				case "CardView":
					this.grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
					this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
					this.grid.DisplayLayout.Bands[0].CardView = true;
					break;

					// flat
				case "Flat":
					this.grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
					this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
					this.grid.DisplayLayout.Bands[0].CardView = false;
					break;

					// hierarchical
				case "Hierarchical":
					this.grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
					this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
					this.grid.DisplayLayout.Bands[0].CardView = false;
					break;

					// groupby
				case "OutlookGroupBy":
					this.grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
					this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
					this.grid.DisplayLayout.Bands[0].CardView = false;
					break;
			}

			// Saved as the item's string value, the same names ResetProperties switches on.
			CanvasBase.CanvasOptions.Grid_View = optView.CheckedItem.DataValue.ToString();
		}

		private void optFiltering_ValueChanged(object sender, System.EventArgs e)
		{
			// After ResetOptionDataValues, DataValue holds a FilterUIType, so its name is compared
			// here and the value is then cast when saved.
			if (optFiltering.CheckedItem.DataValue.ToString() == "FilterRow")
			{
				grid.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
			}
			else
			{
				grid.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
			}

            chkShowPrompts.Enabled = ShouldEnablePrompts( );

			CanvasBase.CanvasOptions.Grid_FilterType = (Infragistics.Win.UltraWinGrid.FilterUIType)optFiltering.CheckedItem.DataValue;
		}

		private void optSummaries_ValueChanged(object sender, System.EventArgs e)
		{
			if ( null == this.optSummaries.CheckedItem )
				return;

			// The display area is applied and saved only while summaries are allowed;
			// chkAllowSummaries_CheckedChanged calls this again once they are turned on.
			if (chkAllowSummaries.Checked == true)
			{
				switch (this.optSummaries.CheckedItem.DataValue.ToString())
				{
						// top
					case "Top" :
						grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Top; 
						break;

						// bottom
					case "Bottom" :
						grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom; 
						break;

						// ingroupbyrows
					case "InGroupByRows" :
						grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.InGroupByRows; 
						break;
				}	

				CanvasBase.CanvasOptions.Grid_SummaryType = (Infragistics.Win.UltraWinGrid.SummaryDisplayAreas)this.optSummaries.CheckedItem.DataValue;						
			}
		}

		private void chkShowSummaryIcon_CheckedChanged(object sender, System.EventArgs e)
		{
			grid.DisplayLayout.Override.AllowRowSummaries = (this.chkShowSummaryIcon.Checked == true ? 
				Infragistics.Win.UltraWinGrid.AllowRowSummaries.True : 
				Infragistics.Win.UltraWinGrid.AllowRowSummaries.False);

			CanvasBase.CanvasOptions.Grid_ShowSummaryIcon = this.chkShowSummaryIcon.Checked;
		}

		private void optAddRow_ValueChanged(object sender, System.EventArgs e)
		{           
            if ( this.chkAllowAddNew.Checked )
            {                
                // Both fixed placements become FixedAddRowOnTop and every template variant becomes
                // TemplateOnTop; item 0 and any value not listed become Yes.
                switch ( (Infragistics.Win.UltraWinGrid.AllowAddNew)this.optAddRow.CheckedItem.DataValue )
                {
                        // hidden
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.Yes:
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.No:
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.DefaultYes:
                    default:
                        grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
                        break;

                        // static
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop:
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnBottom:
                        grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
                        break;

                        // template
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom:
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop:
                    case Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTopWithoutSpecialRecordCues:
                        grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;
                        break;
                }
            }

            chkShowPrompts.Enabled = ShouldEnablePrompts( );

			// The checked item's value is saved even while add-new is off, so the choice is kept
			// for when add-new is turned back on.
			CanvasBase.CanvasOptions.Grid_AddRowType = (Infragistics.Win.UltraWinGrid.AllowAddNew)this.optAddRow.CheckedItem.DataValue;
		}

		private void chkShowAddNewBox_CheckedChanged(object sender, System.EventArgs e)
		{			
			grid.DisplayLayout.AddNewBox.Hidden = !this.chkShowAddNewBox.Checked;

			CanvasBase.CanvasOptions.Grid_ShowAddNewBox = this.chkShowAddNewBox.Checked;
		}

		private void chkShowEmptyRows_CheckedChanged(object sender, System.EventArgs e)
		{
			grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = this.chkShowEmptyRows.Checked;

			CanvasBase.CanvasOptions.Grid_ShowEmptyRows = this.chkShowEmptyRows.Checked;
		}

		private void chkShowGroupByBox_CheckedChanged(object sender, System.EventArgs e)
		{
			grid.DisplayLayout.GroupByBox.Hidden = !this.chkShowGroupByBox.Checked;

			CanvasBase.CanvasOptions.Grid_ShowGroupByBox = this.chkShowGroupByBox.Checked;
		}

		private void chkShowFixedHeaders_CheckedChanged(object sender, System.EventArgs e)
		{
			grid.DisplayLayout.UseFixedHeaders = this.chkShowFixedHeaders.Checked;

			CanvasBase.CanvasOptions.Grid_ShowFixedHeaders = this.chkShowFixedHeaders.Checked;
		}

		/// <summary>
		/// Before the first column region is split, auto-fit is turned off and the limit is set to
		/// four regions. Turning the option off clears the regions and sets ResizeAllColumns,
		/// whatever the stretch checkbox shows.
		/// </summary>
		private void chkShowColScrollRegion_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkShowColScrollRegion.Checked)
			{				
				this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;
				this.grid.DisplayLayout.MaxColScrollRegions = 4;
				grid.DisplayLayout.ColScrollRegions[0].Split();
			}
			else
			{
				grid.DisplayLayout.ColScrollRegions.Clear();
				this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			}

			grid.Rows.Refresh( Infragistics.Win.UltraWinGrid.RefreshRow.ReloadData );

			CanvasBase.CanvasOptions.Grid_ShowColScrollRegion = this.chkShowColScrollRegion.Checked;
		}

		private void chkShowErrors_CheckedChanged(object sender, System.EventArgs e)
		{
			this.VerifyShowErrors( );
		}

		private void chkShowRowScrollRegion_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked splits the first row scroll region; unchecked clears the collection,
			// removing the split.
			if (chkShowRowScrollRegion.Checked)
				grid.DisplayLayout.RowScrollRegions[0].Split();
			else
				grid.DisplayLayout.RowScrollRegions.Clear();

			grid.Rows.Refresh( Infragistics.Win.UltraWinGrid.RefreshRow.ReloadData );

			CanvasBase.CanvasOptions.Grid_ShowRowScrollRegion = this.chkShowRowScrollRegion.Checked;
		}

		private void chkShowPrompts_CheckedChanged(object sender, System.EventArgs e)
		{
			// Relies on band 0 having a column keyed PromptColumn; unchecking the box hides that
			// column.
			UltraGridColumn column = this.grid.DisplayLayout.Bands[0].Columns["PromptColumn"];

			column.Hidden = !this.chkShowPrompts.Checked;

			CanvasBase.CanvasOptions.Grid_ShowRowPrompts = this.chkShowPrompts.Checked;
		}

		private void chkAutoSizeColumns_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkAutoSizeColumns.Checked)
				this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			else
			{
				this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;
				// With stretching off, each band 0 column is auto-resized, except chaptered
				// columns and PromptColumn.
				foreach (UltraGridColumn col in this.grid.DisplayLayout.Bands[0].Columns)
				{
					if (!col.IsChaptered && col.Key != "PromptColumn")
						col.PerformAutoResize();
				}
			}

			CanvasBase.CanvasOptions.Grid_StretchColumnsToFill = this.chkAutoSizeColumns.Checked;
		}


		private void btnLoadDefaults_Click(object sender, System.EventArgs e)
		{
            ResetLayout();
        }

        private void chkShowHeaderCheckBoxes_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.chkShowHeaderCheckBoxes.Checked )
                this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;
            else
                this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
 
            // The grid's resulting value, Always or Default, is stored; ResetProperties maps it
            // back by testing for Always.
            CanvasBase.CanvasOptions.Grid_HeaderCheckBoxVisibility = this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility;
        }

        private void chkUseFilterProvider_CheckedChanged( object sender, EventArgs e )
        {
            bool on = this.chkUseFilterProvider.Checked;

            // Null detaches the provider from the grid's Override.
            this.grid.DisplayLayout.Override.FilterUIProvider = on ? this.ultraGridFilterUIProvider1 : null;
 
            CanvasBase.CanvasOptions.Grid_UseFilterProvider = on;
        }

        private void chkShowGroupHeader_CheckedChanged( object sender, EventArgs e )
        {
            UltraGridBand band = this.grid.DisplayLayout.Bands[0];
            bool on = this.chkShowGroupHeader.Checked;

            if ( on )
            {
                // Checked adds one group named Group Header and moves every band 0 column into it;
                // unchecked removes all of band 0's groups.
                UltraGridGroup group = band.Groups.Add( "Group Header" );
                foreach ( UltraGridColumn column in band.Columns )
                    column.Group = group;
            }
            else
            {
                band.Groups.Clear( );
            }
 
            CanvasBase.CanvasOptions.Grid_ShowGroupHeader = on;
        }

        /// <summary>
        /// Applies the chosen empty-message mode; only the NoDataSource mode disables the
        /// scroll-region checkboxes. Error markers are reapplied afterwards because the mode may
        /// have bound a newly built data set.
        /// </summary>
        private void optEmptyMessages_ValueChanged(object sender, System.EventArgs e)
        {
            if ( null == this.optEmptyMessages.CheckedItem )
                return;

            switch ((emptyMessageType)this.optEmptyMessages.CheckedItem.DataValue)
			{
				case emptyMessageType.None :
					ConfigureEmptyMessageOptions(DefaultableBoolean.False, DefaultableBoolean.False, DefaultableBoolean.False);
					this.chkShowColScrollRegion.Enabled = true;
					this.chkShowRowScrollRegion.Enabled = true;
					break;
				case emptyMessageType.NoDataSource :
					ConfigureEmptyMessageOptions(DefaultableBoolean.True, DefaultableBoolean.False, DefaultableBoolean.False);
					this.chkShowColScrollRegion.Enabled = false;
					this.chkShowRowScrollRegion.Enabled = false;
					break;
				case emptyMessageType.NoVisibleRows :
					ConfigureEmptyMessageOptions(DefaultableBoolean.False, DefaultableBoolean.True, DefaultableBoolean.False);
					this.chkShowColScrollRegion.Enabled = true;
					this.chkShowRowScrollRegion.Enabled = true;
					break;
				case emptyMessageType.NoRowsInDataSource :
					ConfigureEmptyMessageOptions(DefaultableBoolean.False, DefaultableBoolean.False, DefaultableBoolean.True);
					this.chkShowColScrollRegion.Enabled = true;
					this.chkShowRowScrollRegion.Enabled = true;
					break;
			}

			this.VerifyShowErrors ( );
		}
		#endregion
    }
}
