/*
 * Provides the options panel for a sample UltraGrid and keeps three things in step: the option
 * controls, the grid's layout and data source, and the stored settings in the "GridCanvas" section
 * of CanvasBase.CanvasOptions. Assigning Grid first rewrites the option items' DataValues to grid
 * enum values, optionally resets the stored section, and then ResetProperties copies each stored
 * setting into its control. The change handlers wired in InitializeComponent react to those
 * assignments and to user clicks: each applies its setting to the grid and writes it back to
 * CanvasOptions. The empty-message choice goes further and rebinds the grid to DataSets built by
 * CreateDataSet, with ClearEmptyMessages restoring a normal bound grid when no message is chosen.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Text;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
  /// <summary>
  /// Summary description for GridOptions.
  /// </summary>
  internal class GridOptions : System.Windows.Forms.UserControl
  {
    #region Private Enums

    /// <summary>
    /// The values follow the item order of optEmptyMessages (None is item 0 through
    /// NoRowsInDataSource at item 3). ResetOptionDataValues stores them as the items' DataValues,
    /// and optEmptyMessages_ValueChanged casts them back from there.
    /// </summary>
    enum emptyMessageType
    {
      None = 0,
      NoDataSource = 1,
      NoVisibleRows = 2,
      NoRowsInDataSource = 3
    };

    #endregion Private Enums

    #region Private Consts

    /// <summary>
    /// Section key passed to CanvasOptions.ResetSection by both the Grid setter and ResetLayout, so
    /// either one resets only the grid's stored options.
    /// </summary>
    private const string GRID_SECTION_NAME = "GridCanvas";

    #endregion Private Consts

    #region Private Variables

    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private System.ComponentModel.IContainer components;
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
    /// Every handler dereferences this field without a null check. Only ResetProperties guards
    /// against null, so the handlers are expected to run only after Grid has been assigned.
    /// </summary>
    private UltraGrid grid;
    private System.Windows.Forms.Panel panel1;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoSizeColumns;
    private Infragistics.Win.Misc.UltraButton btnLoadDefaults;

    //grid fields
    private string[] names = new string[] { "Aslan", "Biff", "Cecilia", "Destiny", "Edalene", "Flynn", 
                                              "Gustavo", "Habib", "Ishmael", "Julie", "Kratos", "Lucy", 
                                              "Maxwell", "Nikita", "Orestes", "Phillipe", "Qiao", "Rand", 
                                              "Samson", "Thelma", "Umeko", "Venya", "Wycliff", "Xavier", "Yanka", "Zentavious" };

    /// <summary>
    /// Passed by CreateDataSet to DummyDataCreator.GetData to build the parent table. The handlers
    /// look up band columns by key ("Int32 1", "Decimal 1", "PromptColumn"), so changing this list
    /// can break those lookups.
    /// </summary>
    private Type[] columnTypes = new Type[] { typeof(String), typeof(Boolean), typeof(Int32),
                    typeof(Double), typeof(Decimal), typeof(DateTime), typeof(Color),
                    typeof(Image), typeof(Int32) };
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUseFilterProvider;
    /// <summary>
    /// Created with the components container in InitializeComponent, so Dispose releases it. It is
    /// attached to the grid's FilterUIProvider only while chkUseFilterProvider is checked.
    /// </summary>
    private Infragistics.Win.SupportDialogs.FilterUIProvider.UltraGridFilterUIProvider ultraGridFilterUIProvider1;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowHeaderCheckBoxes;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowGroupHeader;
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet optEmptyMessages;

    #endregion Private Variables

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public GridOptions()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Call this method to resolve the strings.
      this.LocalizeStrings();
    }

    #endregion Constructor

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Managed components are released only when called with disposing true. The components
      // container owns ultraGridFilterUIProvider1.
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion Dispose

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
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
      Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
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
      valueListItem9.DataValue = "None";
      resources.ApplyResources(valueListItem9, "valueListItem17");
      valueListItem9.ForceApplyResources = "";
      valueListItem10.DataValue = "NoDataSource";
      resources.ApplyResources(valueListItem10, "valueListItem18");
      valueListItem10.ForceApplyResources = "";
      valueListItem11.DataValue = "NoVisibleRows";
      resources.ApplyResources(valueListItem11, "valueListItem19");
      valueListItem11.ForceApplyResources = "";
      valueListItem12.DataValue = "NoRowsInDataSource";
      resources.ApplyResources(valueListItem12, "valueListItem20");
      valueListItem12.ForceApplyResources = "";
      this.optEmptyMessages.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12});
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
      valueListItem17.DataValue = "FilterRow";
      resources.ApplyResources(valueListItem17, "valueListItem5");
      valueListItem17.ForceApplyResources = "";
      valueListItem18.DataValue = "HeaderIcons";
      resources.ApplyResources(valueListItem18, "valueListItem6");
      valueListItem18.ForceApplyResources = "";
      this.optFiltering.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem17,
            valueListItem18});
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
      valueListItem19.DataValue = "Top";
      resources.ApplyResources(valueListItem19, "valueListItem7");
      valueListItem19.ForceApplyResources = "";
      valueListItem20.DataValue = "Bottom";
      resources.ApplyResources(valueListItem20, "valueListItem8");
      valueListItem20.ForceApplyResources = "";
      valueListItem21.DataValue = "InGroupByRows";
      resources.ApplyResources(valueListItem21, "valueListItem9");
      valueListItem21.ForceApplyResources = "";
      this.optSummaries.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem19,
            valueListItem20,
            valueListItem21});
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
      valueListItem22.DataValue = "HideAddRow";
      resources.ApplyResources(valueListItem22, "valueListItem10");
      valueListItem22.ForceApplyResources = "";
      valueListItem23.DataValue = "FixedAddRow";
      resources.ApplyResources(valueListItem23, "valueListItem11");
      valueListItem23.ForceApplyResources = "";
      valueListItem24.DataValue = "TemplateAddRow";
      resources.ApplyResources(valueListItem24, "valueListItem12");
      valueListItem24.ForceApplyResources = "";
      this.optAddRow.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem22,
            valueListItem23,
            valueListItem24});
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
      this.btnLoadDefaults.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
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
        #endregion Component Designer generated code

    #region Public Methods

    #region Grid

    /// <summary>
    /// Gets/Sets the Grid.
    /// </summary>
    public Infragistics.Win.UltraWinGrid.UltraGrid Grid
    {
      // Returns the grid that the option controls drive.
      get
      {
        return this.grid;
      }
      set
      {
        // The new grid is stored first because ResetProperties and every handler it triggers read
        // this field.
        this.grid = value;

        // This must run before ResetProperties. The designer fills several option sets with
        // strings such as "Top" or "TemplateAddRow", but the handlers cast DataValue to
        // FilterUIType, SummaryDisplayAreas, AllowAddNew and emptyMessageType. Those casts only
        // succeed once the enum values are in place.
        ResetOptionDataValues();

        // When defaults are requested, the stored grid section is cleared before anything is read,
        // so the controls and grid take the default settings instead of the saved ones.
        if (CanvasBase.ShouldUseDefaults)
          CanvasBase.CanvasOptions.ResetSection(GRID_SECTION_NAME);

        // Copies the stored settings into the controls. Their change handlers then apply each
        // setting to the new grid.
        this.ResetProperties();
      }
    }

    /// <summary>
    /// Resets the stored grid options to their defaults and reapplies them.
    /// </summary>
    public void ResetLayout()
    {
      // Unlike the Grid setter, this resets the stored section unconditionally and keeps the
      // current grid and option DataValues. It then reapplies everything through ResetProperties.
      CanvasBase.CanvasOptions.ResetSection(GRID_SECTION_NAME);

      this.ResetProperties();
    }
    #endregion Grid

    #endregion Public Methods

    #region Private Methods

    #region ResetOptionDataValues

    /// <summary>
    /// This method sets the DataValues of all the extra Options to their
    /// corresponding Enum value.
    /// </summary>
    private void ResetOptionDataValues()
    {
      // Index order follows the designer's item order. Item 0 is the filter row and item 1 is
      // header icons.
      this.optFiltering.Items[0].DataValue = FilterUIType.FilterRow;
      this.optFiltering.Items[1].DataValue = FilterUIType.HeaderIcons;

      // Items 0 and 1 get the Fixed variants. optSummaries_ValueChanged matches the text
      // "TopFixed" and "BottomFixed", so the designer values "Top" and "Bottom" would match none
      // of its cases.
      this.optSummaries.Items[0].DataValue = SummaryDisplayAreas.TopFixed;
      this.optSummaries.Items[1].DataValue = SummaryDisplayAreas.BottomFixed;
      this.optSummaries.Items[2].DataValue = SummaryDisplayAreas.InGroupByRows;

      // Item 0 becomes Yes, item 1 FixedAddRowOnBottom and item 2 TemplateOnTop.
      // ShouldEnablePrompts and optAddRow_ValueChanged match against these values.
      this.optAddRow.Items[0].DataValue = AllowAddNew.Yes;
      this.optAddRow.Items[1].DataValue = AllowAddNew.FixedAddRowOnBottom;
      this.optAddRow.Items[2].DataValue = AllowAddNew.TemplateOnTop;

      // These are the enum values that optEmptyMessages_ValueChanged casts back. The enum's order
      // and these indexes must stay aligned.
      this.optEmptyMessages.Items[0].DataValue = emptyMessageType.None;
      this.optEmptyMessages.Items[1].DataValue = emptyMessageType.NoDataSource;
      this.optEmptyMessages.Items[2].DataValue = emptyMessageType.NoVisibleRows;
      this.optEmptyMessages.Items[3].DataValue = emptyMessageType.NoRowsInDataSource;
    }

    #endregion ResetOptionDataValues

    #region ShouldEnablePrompts

    /// <summary>
    /// This method determines whether or not the Options should enable the
    ///  the Prompts Checkbox.
    /// </summary>
    private bool ShouldEnablePrompts()
    {
      // The prompts box is enabled when either add-new is allowed with item 2 (whose DataValue
      // AllowAddNew.TemplateOnTop prints as "TemplateOnTop") or filtering is allowed with the
      // "FilterRow" item. The text comparison only matches TemplateOnTop after
      // ResetOptionDataValues, because the designer value is "TemplateAddRow". A null CheckedItem
      // gives false for that half.
      return (this.chkAllowAddNew.Checked &&
              (this.optAddRow.CheckedItem != null) &&
              (this.optAddRow.CheckedItem.DataValue.ToString() == "TemplateOnTop")) ||
             (this.chkAllowFiltering.Checked &&
              (this.optFiltering.CheckedItem != null) &&
              (this.optFiltering.CheckedItem.DataValue.ToString() == "FilterRow"));
    }

    #endregion ShouldEnablePrompts

    #region ResetProperties

    /// <summary>
    /// Resets the Options of the sample with their correct values.
    /// </summary>
    private void ResetProperties()
    {
      // With no grid assigned, nothing is read or changed, and the controls keep their current
      // state.
      if (this.grid != null)
      {
        // If there is an active row whose row edit template is displayed,
        // close the row edit template.
        // 
        UltraGridRowEditTemplate rowEditTemplate = this.grid.ActiveRow != null ? this.grid.ActiveRow.RowEditTemplateResolved : null;
        // Any edit template open for the active row is closed before the settings below alter the
        // grid's view, filters and data.
        if (rowEditTemplate != null)
          rowEditTemplate.Close( false );

        // First set the View depending on what's stored in the XML file.
        switch (CanvasBase.CanvasOptions.Grid_View)
        {
          // The stored view is the same string that optView_ValueChanged saves: the designer
          // DataValue, which ResetOptionDataValues leaves unchanged. Indexes follow the item order
          // CardView, Flat, Hierarchical, OutlookGroupBy. Any unknown or empty value falls back to
          // Flat (index 1).
          case "Hierarchical":
            this.optView.CheckedIndex = 2;
            break;

          case "OutlookGroupBy":
            this.optView.CheckedIndex = 3;
            break;

          case "CardView":
            this.optView.CheckedIndex = 0;
            break;

          default:
            this.optView.CheckedIndex = 1;
            break;
        }

        // The dependent option set and the provider box are enabled only while filtering is
        // allowed. With filtering off, the option set is still parked on the filter-row item, so
        // it has a checked item when re-enabled.
        if (CanvasBase.CanvasOptions.Grid_AllowFiltering)
        {
          this.chkAllowFiltering.Checked = true;

          this.optFiltering.Enabled = true;
          this.chkUseFilterProvider.Enabled = true;

          FilterUIType filterType = CanvasBase.CanvasOptions.Grid_FilterType;
          // Every filter type other than FilterRow maps to item 1, header icons.
          if (filterType == FilterUIType.FilterRow)
            this.optFiltering.CheckedIndex = 0;
          else
            this.optFiltering.CheckedIndex = 1;
        }
        else
        {
          this.chkAllowFiltering.Checked = false;

          this.optFiltering.Enabled = false;
          this.optFiltering.CheckedIndex = 0;
          this.chkUseFilterProvider.Enabled = false;
        }

        // The designer starts this box checked, so assigning true may leave its value unchanged
        // and raise no change handler. The provider is therefore attached directly here as well.
        // When the box is cleared, the handler sets the provider to null.
        this.chkUseFilterProvider.Checked = CanvasBase.CanvasOptions.Grid_UseFilterProvider;
        if ( this.chkUseFilterProvider.Checked )
          this.grid.DisplayLayout.Override.FilterUIProvider = this.ultraGridFilterUIProvider1;

        // Setup the Summaries Saved Options.
        if (CanvasBase.CanvasOptions.Grid_AllowSummaries)
        {
          this.chkAllowSummaries.Checked = true;

          this.optSummaries.Enabled = true;
          this.chkShowSummaryIcon.Enabled = true;
        }
        else
        {
          this.chkAllowSummaries.Checked = false;

          this.optSummaries.Enabled = false;
          // This is overwritten further down by the stored Grid_ShowSummaryIcon, so the stored
          // value is what the box finally shows.
          this.chkShowSummaryIcon.Checked = false;

          this.optSummaries.CheckedIndex = 0;
        }

        // This runs whether or not summaries are allowed. optSummaries_ValueChanged applies the
        // choice to the grid only while chkAllowSummaries is checked. Top and Bottom share items
        // with their Fixed forms, and any other value maps to item 0.
        switch (CanvasBase.CanvasOptions.Grid_SummaryType)
        {
          case SummaryDisplayAreas.TopFixed:
          case SummaryDisplayAreas.Top:
            this.optSummaries.CheckedIndex = 0;
            break;

          case SummaryDisplayAreas.BottomFixed:
          case SummaryDisplayAreas.Bottom:
            this.optSummaries.CheckedIndex = 1;
            break;

          case SummaryDisplayAreas.InGroupByRows:
            this.optSummaries.CheckedIndex = 2;
            break;

          default:
            this.optSummaries.CheckedIndex = 0;
            break;
        }

        if (CanvasBase.CanvasOptions.Grid_AllowAddRow)
        {
          this.chkAllowAddNew.Checked = true;

          this.optAddRow.Enabled = true;
        }
        else
        {
          this.chkAllowAddNew.Checked = false;

          this.optAddRow.Enabled = false;
        }

        // This uses the same grouping as optAddRow_ValueChanged. The two template-on-top values
        // show item 2, the fixed and bottom-template values show item 1, and anything else shows
        // item 0.
        switch (CanvasBase.CanvasOptions.Grid_AddRowType)
        {
          // Example: a stored FixedAddRowOnTop selects item 1, whose DataValue is
          // FixedAddRowOnBottom. When optAddRow_ValueChanged runs, it gives the grid
          // FixedAddRowOnBottom and saves that value in place of the original.
          case AllowAddNew.TemplateOnTop:
          case AllowAddNew.TemplateOnTopWithTabRepeat:
            this.optAddRow.CheckedIndex = 2;
            break;

          case AllowAddNew.FixedAddRowOnBottom:
          case AllowAddNew.FixedAddRowOnTop:
          case AllowAddNew.TemplateOnBottom:
            this.optAddRow.CheckedIndex = 1;
            break;
          default:
            this.optAddRow.CheckedIndex = 0;
            break;
        }

        this.chkShowEmptyRows.Checked = CanvasBase.CanvasOptions.Grid_ShowEmptyRows;

        this.chkShowGroupByBox.Checked = CanvasBase.CanvasOptions.Grid_ShowGroupByBox;

        this.chkShowFixedHeaders.Checked = CanvasBase.CanvasOptions.Grid_ShowFixedHeaders;

        this.chkShowSummaryIcon.Checked = CanvasBase.CanvasOptions.Grid_ShowSummaryIcon;

        this.chkShowAddNewBox.Checked = CanvasBase.CanvasOptions.Grid_ShowAddNewBox;

        // Errors are shown if either the stored flag is set or the grid already supports data
        // error info. In both cases the check box ends up checked. The first table's row 0 gets a
        // cell error on column 1, and row 1 gets a row error.
        if (CanvasBase.CanvasOptions.Grid_ShowErrors ||
            this.grid.DisplayLayout.Override.SupportDataErrorInfo != SupportDataErrorInfo.None)
        {
          // Add Cell and Row Errors
          DataSet ds = this.grid.DataSource as DataSet;
          if (ds != null && ds.Tables[0].Rows.Count > 0)
          {
            ds.Tables[0].Rows[0].SetColumnError(1, SR.GetString("Canvases_Grid_CellError"));
            ds.Tables[0].Rows[1].RowError = SR.GetString("Canvases_Grid_RowError");
          }

          this.chkShowErrors.Checked = true;
        }
        else
        {
          // Remove Cell and Row Errors
          DataSet ds = this.grid.DataSource as DataSet;
          // Mirrors the branch above and clears both rows' errors when the grid is bound to a
          // DataSet with rows.
          if (ds != null && ds.Tables[0].Rows.Count > 0)
          {
            ds.Tables[0].Rows[0].ClearErrors();
            ds.Tables[0].Rows[1].ClearErrors();
          }

          this.chkShowErrors.Checked = false;
        }

        this.chkShowPrompts.Checked = CanvasBase.CanvasOptions.Grid_ShowRowPrompts;

        this.chkShowColScrollRegion.Checked = CanvasBase.CanvasOptions.Grid_ShowColScrollRegion;

        this.chkShowRowScrollRegion.Checked = CanvasBase.CanvasOptions.Grid_ShowRowScrollRegion;

        this.chkAutoSizeColumns.Checked = CanvasBase.CanvasOptions.Grid_StretchColumnsToFill;

        this.chkShowGroupHeader.Checked = CanvasBase.CanvasOptions.Grid_ShowGroupHeader;
        // Only Always counts as checked. chkShowHeaderCheckBoxes_CheckedChanged stores either
        // Always or Default.
        this.chkShowHeaderCheckBoxes.Checked = CanvasBase.CanvasOptions.Grid_HeaderCheckBoxVisibility == HeaderCheckBoxVisibility.Always;

        // The first stored message flag that is set wins, in the order NoDataSource,
        // NoVisibleRows, NoRowsInDataSource. Example: with both NoDataSource and NoVisibleRows
        // stored as true, item 1 is selected and the method returns. Selecting an item runs
        // optEmptyMessages_ValueChanged, which rebinds the grid.
        if ( CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage )
        {
          optEmptyMessages.CheckedIndex = 1;
          return;
        }
        if ( CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage )
        {
          optEmptyMessages.CheckedIndex = 2;
          return;
        }
        if ( CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage )
        {
          optEmptyMessages.CheckedIndex = 3;
          return;
        }

        // No flag is set, so "None" is chosen. optEmptyMessages_ValueChanged then restores a
        // normal data source through ClearEmptyMessages.
        optEmptyMessages.CheckedIndex = 0;
      }
    }
    #endregion ResetProperties

    #region LocalizeStrings

	/// <summary>
	/// Resolve all the sample strings in Global Resources.
	/// </summary>
	private void LocalizeStrings()
	{
      // Apply the Strings.
      this.btnLoadDefaults.Text                                         = SR.GetString("Canvases_ResetButton");
      // The "Appearance" and "Functionality" keys are the ones assigned to ultraTab1 and ultraTab2
      // in InitializeComponent. A renamed key there makes these lookups fail.
      this.ultraTabControl1.Tabs["Appearance"].Text                     = SR.GetString("CanvasOptions_Grid_AppearanceTab_Caption");
      this.ultraTabControl1.Tabs["Functionality"].Text                  = SR.GetString("CanvasOptions_Grid_FunctionalityTab_Caption");
      
      this.ultraGroupBox1.Text                                          = SR.GetString("CanvasOptions_Grid_ViewGroup_Caption");      
      // Item indexes match the designer's item order. Only DisplayText is replaced, so the
      // DataValues the handlers use are left untouched.
      this.optView.Items[0].DisplayText                                 = SR.GetString("CanvasOptions_Grid_View_CardView");
      this.optView.Items[1].DisplayText                                 = SR.GetString("CanvasOptions_Grid_View_Flat");
      this.optView.Items[2].DisplayText                                 = SR.GetString("CanvasOptions_Grid_View_Hierarchical");
      this.optView.Items[3].DisplayText                                 = SR.GetString("CanvasOptions_Grid_View_OutlookGroupBy");

      this.ultraGroupBox2.Text                                          = SR.GetString("CanvasOptions_Grid_MiscGroup_Caption");      
      this.chkShowEmptyRows.Text                                        = SR.GetString("CanvasOptions_Grid_Misc_ShowEmptyRows");
      this.chkShowErrors.Text                                           = SR.GetString("CanvasOptions_Grid_Misc_ShowErrors");
      this.chkShowGroupByBox.Text                                       = SR.GetString("CanvasOptions_Grid_Misc_ShowGroupBox");
      this.chkShowFixedHeaders.Text                                     = SR.GetString("CanvasOptions_Grid_Misc_ShowFixedHeaders");
      this.chkShowPrompts.Text                                          = SR.GetString("CanvasOptions_Grid_Misc_ShowRowPrompts");
      this.chkShowColScrollRegion.Text                                  = SR.GetString("CanvasOptions_Grid_Misc_ShowColScrollRegion");
      this.chkShowRowScrollRegion.Text                                  = SR.GetString("CanvasOptions_Grid_Misc_ShowRowScrollRegion");
      this.chkAutoSizeColumns.Text                                      = SR.GetString("CanvasOptions_Grid_Misc_StretchColumnsToFill");

      this.ultraGroupBox3.Text                                          = SR.GetString("CanvasOptions_Grid_FilteringGroup_Caption");
      this.chkAllowFiltering.Text                                       = SR.GetString("CanvasOptions_Grid_Filtering_AllowFiltering");
      // Localizes the filtering option captions by item position.
      this.optFiltering.Items[0].DisplayText                            = SR.GetString("CanvasOptions_Grid_Misc_FilterRow");
      this.optFiltering.Items[1].DisplayText                            = SR.GetString("CanvasOptions_Grid_Misc_HeaderIcons");
      
      this.ultraGroupBox4.Text                                          = SR.GetString("CanvasOptions_Grid_SummariesGroup_Caption");
      this.chkAllowSummaries.Text                                       = SR.GetString("CanvasOptions_Grid_Summaries_AllowSummaries");
      // Localizes the summary placement captions by item position.
      this.optSummaries.Items[0].DisplayText                            = SR.GetString("CanvasOptions_Grid_Summaries_Top");
      this.optSummaries.Items[1].DisplayText                            = SR.GetString("CanvasOptions_Grid_Summaries_Bottom");
      this.optSummaries.Items[2].DisplayText                            = SR.GetString("CanvasOptions_Grid_Summaries_InGroupByRows");
      this.chkShowSummaryIcon.Text                                      = SR.GetString("CanvasOptions_Grid_Summaries_ShowSummaryIcon");

      this.ultraGroupBox5.Text                                          = SR.GetString("CanvasOptions_Grid_NewRowsGroup_Caption");
      this.chkAllowAddNew.Text                                          = SR.GetString("CanvasOptions_Grid_NewRows_AllowAddRow");
      // Item 0 is captioned as hiding the add row, although its DataValue after
      // ResetOptionDataValues is AllowAddNew.Yes.
      this.optAddRow.Items[0].DisplayText                               = SR.GetString("CanvasOptions_Grid_NewRows_HideAddRow");
      this.optAddRow.Items[1].DisplayText                               = SR.GetString("CanvasOptions_Grid_NewRows_FixedAddRow");
      this.optAddRow.Items[2].DisplayText                               = SR.GetString("CanvasOptions_Grid_NewRows_TemplateAddRow");
      this.chkShowAddNewBox.Text                                        = SR.GetString("CanvasOptions_Grid_NewRows_ShowAddNewBox");

      // This caption is set apart from the rest of the filtering group but belongs to the same
      // group box.
      this.chkUseFilterProvider.Text                                    = SR.GetString( "CanvasOptions_Grid_Filtering_UseFilterProvider" );

      this.ultraGroupBox6.Text                                          = SR.GetString("CanvasOptions_Grid_EmptyMessageGroup_Caption");
      // The four captions follow the emptyMessageType order.
      this.optEmptyMessages.Items[0].DisplayText                        = SR.GetString("CanvasOptions_Grid_EmptyMessages_None");
      this.optEmptyMessages.Items[1].DisplayText                        = SR.GetString("CanvasOptions_Grid_EmptyMessages_NoDataSource");
      this.optEmptyMessages.Items[2].DisplayText                        = SR.GetString("CanvasOptions_Grid_EmptyMessages_NoVisibleRows");
      this.optEmptyMessages.Items[3].DisplayText                        = SR.GetString("CanvasOptions_Grid_EmptyMessages_NoRowsInDataSource");
    }
    #endregion LocalizeStrings

    #region ClearEmptyMessages

    /// <summary>
    /// Puts the grid back on a populated data source after all empty messages are turned off. The
    /// band count tells which message state it is leaving. No data source means NoDataSource, so a
    /// 30-row DataSet is bound. A single band is the one-table DataSet from CreateDataSet(0), which
    /// is replaced after unbound columns are cleared. Two bands with column filters on band 0 are
    /// the NoVisibleRows filter, which is removed.
    /// </summary>
    private void ClearEmptyMessages()
    {
      if ( this.grid.DataSource == null )
      {
        this.grid.DataSource = this.CreateDataSet( 30 );
      }
      else if ( this.grid.DisplayLayout.Bands.Count == 1 )
      {
        // Unbound columns are cleared before rebinding, so none carry over to the new binding.
        this.grid.DisplayLayout.Bands[0].Columns.ClearUnbound();
        this.grid.DataSource = null;
        this.grid.DataSource = this.CreateDataSet( 30 );
      }
      else if ( this.grid.DisplayLayout.Bands.Count == 2 &&
        this.grid.DisplayLayout.Bands[0].ColumnFilters.Count > 0 )
      {
        this.grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
      }
    }
    #endregion ClearEmptyMessages

    #region ConfigureEmptyMessageOptions

    /// <summary>
    /// Applies a chosen combination of the grid's three empty-row messages. It sets the layout
    /// flags, mirrors each flag into CanvasOptions (true only for DefaultableBoolean.True), and
    /// then reshapes the data source so the chosen message actually appears.
    /// optEmptyMessages_ValueChanged always passes at most one True.
    /// </summary>
    private void ConfigureEmptyMessageOptions(DefaultableBoolean noDataSourceMessageEnabled, DefaultableBoolean noVisibleRowsMessageEnabled, DefaultableBoolean noRowsInDataSourceMessageEnabled)
    {
      // First to the actual settings.
      this.grid.DisplayLayout.NoDataSourceMessageEnabled = noDataSourceMessageEnabled;
      // These two flags live on the Override, while NoDataSourceMessageEnabled is set on the
      // layout itself.
      this.grid.DisplayLayout.Override.NoVisibleRowsMessageEnabled = noVisibleRowsMessageEnabled;
      this.grid.DisplayLayout.Override.NoRowsInDataSourceMessageEnabled = noRowsInDataSourceMessageEnabled;

      // Set the XML values.
      if ( noDataSourceMessageEnabled == DefaultableBoolean.True )
        CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage = true;
      else
        CanvasBase.CanvasOptions.Grid_ShowNoDataSourceEmptyMessage = false;

      // Any value other than True, including Default, is saved as false.
      if ( noVisibleRowsMessageEnabled == DefaultableBoolean.True )
        CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage = true;
      else
        CanvasBase.CanvasOptions.Grid_ShowNoVisibleRowsEmptyMessage = false;

      if ( noRowsInDataSourceMessageEnabled == DefaultableBoolean.True )
        CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage = true;
      else
        CanvasBase.CanvasOptions.Grid_ShowNoRowsInDataSourceEmptyMessage = false;

      // With every message off, the earlier data is restored and none of the rebinding below
      // applies.
      if ( noDataSourceMessageEnabled == DefaultableBoolean.False &&
           noVisibleRowsMessageEnabled == DefaultableBoolean.False &&
           noRowsInDataSourceMessageEnabled == DefaultableBoolean.False )
      {
        // Clear the DataSet and the UnboundColumns to put the grid back
        // to the state that it was in before.
        this.ClearEmptyMessages();

        return;
      }

      // Now to set the DataSource depending on what's enabled/disabled.
      if ( noDataSourceMessageEnabled == DefaultableBoolean.True )
      {
        // Set the DataSource to null.
        this.grid.DataSource = null;

        // With no data source bound, every band's unbound columns are removed as well.
        foreach ( UltraGridBand band in this.grid.DisplayLayout.Bands )
          band.Columns.ClearUnbound();

        return;
      }
      else if ( noVisibleRowsMessageEnabled == DefaultableBoolean.True )
      {
        // Make sure that there is a DataSource that's not empty.
        if ( this.grid.DataSource == null ||
             this.grid.Rows.Count == 0 )
        {
          // Rebinds a 30-row DataSet when the grid has no data source or no rows, so the filter
          // below has rows to hide. Unbound columns on band 0 are cleared first.
          this.grid.DisplayLayout.Bands[0].Columns.ClearUnbound();
          this.grid.DataSource = this.CreateDataSet( 30 );
        }

        // Create a FilterCondition that hides all Rows.
        FilterCondition filter = new FilterCondition( this.grid.DisplayLayout.Bands[0].Columns[0],
                                                                 FilterComparisionOperator.Equals,
                                                                 String.Empty );

        // Add the newly created FilterCondition to the ColumnFilters collection.
        this.grid.DisplayLayout.Bands[0].ColumnFilters[0].FilterConditions.Add( filter );
      }

      // Clear the Columns and set an empty DataSource.
      if ( noRowsInDataSourceMessageEnabled == DefaultableBoolean.True )
      {
        // Clear out the Grid's unbound columns before binding an empty DataSource.
        this.grid.DataSource = null;

        // Clears every band's unbound columns before binding a table with no rows.
        foreach ( UltraGridBand band in this.grid.DisplayLayout.Bands )
          band.Columns.ClearUnbound();

        // CreateDataSet(0) returns a single table with no relation. ClearEmptyMessages later
        // recognises that case by a band count of 1.
        this.grid.DataSource = this.CreateDataSet( 0 );
      }
    }
    #endregion ConfigureEmptyMessageOptions

    #region CreateDataSet

    /// <summary>
    /// Creates a basic DataSet with the number of rows specified.
    /// </summary>
    /// <param name="numberOfRows">The number of rows to create</param>
    /// <returns>DataSet of the size numberOfRows</returns>
    private DataSet CreateDataSet(int numberOfRows)
    {
      // Example: CreateDataSet(30) returns two 30-row tables joined on their first columns, while
      // CreateDataSet(0) returns one empty table.
      DataSet ds = new DataSet();

      // The parent table's columns come from columnTypes, which has nine entries.
      DataTable parentTable = DummyDataCreator.GetData( numberOfRows, columnTypes);

      ds.Tables.Add(parentTable);

      // The child table and relation are added only when rows exist. A zero-row request therefore
      // yields one band in the grid.
      if ( numberOfRows > 0 )
      {
          // Create the child table and add its table schemas to the dataset.
          //
          DataTable childTable = parentTable.Copy();
          // DataTable.Copy duplicates both schema and rows. The copy is renamed so its name
          // differs from the parent's inside the DataSet.
          childTable.TableName = "Child";
          ds.Tables.Add( childTable );

          // Create a relationship
          //
          ds.Relations.Add( parentTable.Columns[0], childTable.Columns[0] );
      }

      // The caller binds the returned DataSet to grid.DataSource.
      return ds;
    }

    #endregion CreateDataSet

    #region VerifyShowErrors

    /// <summary>
    /// Verifies that the ShowErrors Checkbox is set properly.
    /// </summary>
    private void VerifyShowErrors()
    {
      // Applies the show-errors box to the bound DataSet. This is called again after every
      // rebinding, because a fresh DataSet from CreateDataSet has no row errors.
      DataSet ds = this.grid.DataSource as DataSet;
      if (ds != null)
      {
        // With no tables or no rows, the method returns here, and the stored Grid_ShowErrors is
        // not updated either.
        if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
          return;

        if (this.chkShowErrors.Checked)
        {
          // Uses the same error text and positions as ResetProperties: column 1 of row 0 and row 1
          // of the first table.
          ds.Tables[0].Rows[0].SetColumnError(1, SR.GetString("Canvases_Grid_CellError"));
          ds.Tables[0].Rows[1].RowError = SR.GetString("Canvases_Grid_RowError");
        }
        else
        {
          ds.Tables[0].Rows[0].ClearErrors();
          ds.Tables[0].Rows[1].ClearErrors();
        }

        // Refresh the rows to reflect the new state.
        this.grid.Rows.Refresh(RefreshRow.RefreshDisplay);
      }

      // Reached when the data source is not a DataSet, or after the errors were applied. The box's
      // state is then saved.
      CanvasBase.CanvasOptions.Grid_ShowErrors = this.chkShowErrors.Checked;
    }

    #endregion VerifyShowErrors

    #endregion Private Methods

    #region EventHandler's

    #region chkAllowFiltering_CheckedChanged

    /// <summary>
    /// When the AllowFiltering Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkAllowFiltering_CheckedChanged(object sender, System.EventArgs e)
    {
      // Show the user what the column filtering looks like.
      if ( chkAllowFiltering.Checked )
      {
        // Enable the Filtering Options.
        this.optFiltering.Enabled = true;
        // The provider box only means something while filtering is on, so it is enabled and
        // disabled together with the option set.
        this.chkUseFilterProvider.Enabled = true;
          
        this.grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
      }
      else
      {
        // Disable the Filtering Options.
        this.optFiltering.Enabled = false;
        this.chkUseFilterProvider.Enabled = false;

        this.grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
      }

      // Set the Enabled state of the Prompts Checkbox.
      this.chkShowPrompts.Enabled = this.ShouldEnablePrompts();

      // The saved flag always follows the box, whichever branch ran.
      CanvasBase.CanvasOptions.Grid_AllowFiltering = this.chkAllowFiltering.Checked;
    }

    #endregion chkAllowFiltering_CheckedChanged

    #region chkAllowSummaries_CheckedChanged

    /// <summary>
    /// When the AllowSummaries Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkAllowSummaries_CheckedChanged(object sender, System.EventArgs e)
    {
      // Enable/Disable the Summaries Options.
      this.optSummaries.Enabled = this.chkShowSummaryIcon.Enabled = this.chkAllowSummaries.Checked;

      // Now show user can see what the row summaries look like.
      if ( chkAllowSummaries.Checked )
      {
        // Summaries are added only when band 0 has none, so re-checking the box does not add
        // duplicates. Band 0 must contain columns keyed "Int32 1" and "Decimal 1".
        UltraGridBand band = grid.DisplayLayout.Bands[0];

        if (band.Summaries.Count == 0)
        {
          band.Summaries.Add(SummaryType.Count, band.Columns["Int32 1"]);
          band.Summaries.Add(SummaryType.Average, band.Columns["Decimal 1"]);
        }

        // Make sure the proper Summary is applied.
        this.optSummaries_ValueChanged(this.optSummaries, EventArgs.Empty);
      }
      else
      {
        // All of band 0's summaries are removed, so the next check adds the two defaults again.
        this.grid.DisplayLayout.Bands[0].Summaries.Clear();
      }

      CanvasBase.CanvasOptions.Grid_AllowSummaries = this.chkAllowSummaries.Checked;
    }

    #endregion chkAllowSummaries_CheckedChanged

    #region chkAllowAddNew_CheckedChanged

    /// <summary>
    /// When the AllowAddNew Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkAllowAddNew_CheckedChanged(object sender, System.EventArgs e)
    {
      // Enable/Disable the AddNew Options.
      this.optAddRow.Enabled = this.chkShowAddNewBox.Enabled = this.chkAllowAddNew.Checked;

      // Now show user can see what the row edit templates look like.
      if ( chkAllowAddNew.Checked )
      {
        // With no item checked, selecting item 0 raises the option set's own change handler.
        // Otherwise the handler is called directly, because the selection does not change.
        if ( this.optAddRow.CheckedItem == null )
          this.optAddRow.CheckedIndex = 0;
        else
          this.optAddRow_ValueChanged(this.optAddRow, EventArgs.Empty);
      }
      else
      {
        // Turning add-new off also clears and hides the add-new box. Clearing chkShowAddNewBox
        // runs its handler, which saves the hidden state.
        this.grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;

        this.chkShowAddNewBox.Checked = false;
        this.grid.DisplayLayout.AddNewBox.Hidden = true;
      }

      // Set the Enabled state of the Prompts Checkbox.
      this.chkShowPrompts.Enabled = this.ShouldEnablePrompts();

      CanvasBase.CanvasOptions.Grid_AllowAddRow = this.chkAllowAddNew.Checked;
    }

    #endregion chkAllowAddNew_CheckedChanged

    #region optView_ValueChanged

    /// <summary>
    /// When the View Optionset is changed, the grid should display this information.
    /// </summary>
    private void optView_ValueChanged(object sender, System.EventArgs e)
    {
      // The group-by box is enabled only in the OutlookGroupBy view, and only when the stored
      // Grid_ShowGroupByBox is true. The stored setting is read here, not the check box.
      if ( ( this.optView.CheckedItem.DataValue.ToString() == "OutlookGroupBy" ) &&
           CanvasBase.CanvasOptions.Grid_ShowGroupByBox )
        this.chkShowGroupByBox.Enabled = true;
      else
        this.chkShowGroupByBox.Enabled = false;

      // The DataValues tested are the designer strings, which ResetOptionDataValues leaves as they
      // are. An unknown value matches no case and leaves the layout unchanged.
      switch ( this.optView.CheckedItem.DataValue.ToString() )
      {
        case "CardView":
          // Card view and flat both use a single band. Only card view sets CardView on band 0.
          this.grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
          this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
          this.grid.DisplayLayout.Bands[0].CardView = true;
          break;

        case "Flat":
          this.grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
          this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
          this.grid.DisplayLayout.Bands[0].CardView = false;
          break;

        case "Hierarchical":
          this.grid.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
          this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
          this.grid.DisplayLayout.Bands[0].CardView = false;
          break;

        case "OutlookGroupBy":
          this.grid.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
          this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
          this.grid.DisplayLayout.Bands[0].CardView = false;
          break;
      }

      // The saved value is the same string ResetProperties switches on.
      CanvasBase.CanvasOptions.Grid_View = this.optView.CheckedItem.DataValue.ToString();
    }

    #endregion optView_ValueChanged

    #region optFiltering_ValueChanged

    /// <summary>
    /// When the Filtering Optionset is changed, the grid should display this information.
    /// </summary>
    private void optFiltering_ValueChanged(object sender, System.EventArgs e)
    {
      // Any item other than the filter row means header icons.
      if ( this.optFiltering.CheckedItem.DataValue.ToString() == "FilterRow" )
        this.grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
      else
        this.grid.DisplayLayout.Override.FilterUIType = FilterUIType.HeaderIcons;

      // Set the Enabled state of the Prompts Checkbox.
      this.chkShowPrompts.Enabled = this.ShouldEnablePrompts();

      // The direct cast requires the enum DataValue written by ResetOptionDataValues.
      CanvasBase.CanvasOptions.Grid_FilterType = (FilterUIType)this.optFiltering.CheckedItem.DataValue;
    }

    #endregion optFiltering_ValueChanged

    #region optSummaries_ValueChanged

    /// <summary>
    /// When the Summaries Optionset is changed, the grid should display this information.
    /// </summary>
    private void optSummaries_ValueChanged(object sender, System.EventArgs e)
    {
      // Take no action, there's no item checked.
      if (this.optSummaries.CheckedItem == null)
        return;

      // Make sure that Summaries are allowed in the grid.
      if ( chkAllowSummaries.Checked )
      {
        // The grid and the saved type change only while summaries are allowed. A choice made while
        // they are off waits for chkAllowSummaries_CheckedChanged to apply it. The cases compare
        // the DataValue as text, the enum names set by ResetOptionDataValues.
        switch ( this.optSummaries.CheckedItem.DataValue.ToString() )
        {
          // The cases match the text of the SummaryDisplayAreas values set by
          // ResetOptionDataValues, so the designer strings "Top" and "Bottom" would fall through
          // every case.
          case "TopFixed":
            this.grid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.TopFixed;
            break;

          case "BottomFixed":
            this.grid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
            break;

          case "InGroupByRows":
            this.grid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.InGroupByRows;
            break;
        }

        // The cast requires the enum DataValue, so ResetOptionDataValues must have run first.
        CanvasBase.CanvasOptions.Grid_SummaryType = (SummaryDisplayAreas)this.optSummaries.CheckedItem.DataValue;
      }
    }

    #endregion optSummaries_ValueChanged

    #region chkShowSummaryIcon_CheckedChanged

    /// <summary>
    /// When the Show Summaries checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowSummaryIcon_CheckedChanged(object sender, System.EventArgs e)
    {
      // Governs whether users can open row summaries from the column headers. It is independent of
      // the two summaries added in chkAllowSummaries_CheckedChanged.
      this.grid.DisplayLayout.Override.AllowRowSummaries = ( this.chkShowSummaryIcon.Checked ) ? AllowRowSummaries.True : AllowRowSummaries.False;

      CanvasBase.CanvasOptions.Grid_ShowSummaryIcon = this.chkShowSummaryIcon.Checked;
    }

    #endregion chkShowSummaryIcon_CheckedChanged

    #region optAddRow_ValueChanged

    /// <summary>
    /// When the AddRow Optionset is changed, the grid should display this information.
    /// </summary>
    private void optAddRow_ValueChanged(object sender, System.EventArgs e)
    {
      // Make sure that adding new rows is allowed.
      if ( chkAllowAddNew.Checked )
      {
        // The cast requires the enum DataValue set by ResetOptionDataValues. The grouping is the
        // same as in ResetProperties. Example: item 2 (TemplateOnTop) maps to TemplateOnTop, item
        // 1 to FixedAddRowOnBottom, and item 0 (Yes) falls to the default and maps to Yes.
        switch ( (AllowAddNew)this.optAddRow.CheckedItem.DataValue )
        {
          case AllowAddNew.TemplateOnTop:
          case AllowAddNew.TemplateOnTopWithTabRepeat:
            this.grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.TemplateOnTop;
            break;

          case AllowAddNew.FixedAddRowOnBottom:
          case AllowAddNew.FixedAddRowOnTop:
          case AllowAddNew.TemplateOnBottom:
            this.grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnBottom;
            break;

          default:
            this.grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            break;
        }
      }

      // Set the Enabled state of the PromptsCheckbox.
      this.chkShowPrompts.Enabled = this.ShouldEnablePrompts();

      // The selection is saved even while add-new is disallowed. The grid itself only changes
      // while the box is checked.
      CanvasBase.CanvasOptions.Grid_AddRowType = (AllowAddNew)this.optAddRow.CheckedItem.DataValue;
    }

    #endregion optAddRow_ValueChanged

    #region chkShowAddNewBox_CheckedChanged

    /// <summary>
    /// When the ShowAddNewBox Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowAddNewBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // Show or hide the AddNew box.
      this.grid.DisplayLayout.AddNewBox.Hidden = !this.chkShowAddNewBox.Checked;

      // The saved value follows the box, even when the box was cleared by
      // chkAllowAddNew_CheckedChanged.
      CanvasBase.CanvasOptions.Grid_ShowAddNewBox = this.chkShowAddNewBox.Checked;
    }

    #endregion chkShowAddNewBox_CheckedChanged

    #region chkShowEmptyRows_CheckedChanged

    /// <summary>
    /// When the ShowEmptyRows Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowEmptyRows_CheckedChanged(object sender, System.EventArgs e)
    {
      // Applies the box state to the grid's empty row settings.
      this.grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = this.chkShowEmptyRows.Checked;

      CanvasBase.CanvasOptions.Grid_ShowEmptyRows = this.chkShowEmptyRows.Checked;
    }

    #endregion chkShowEmptyRows_CheckedChanged

    #region chkShowGroupByBox_CheckedChanged

    /// <summary>
    /// When the ShowGroupByBox Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowGroupByBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // Applies the box state to the grid's group-by box.
      this.grid.DisplayLayout.GroupByBox.Hidden = !this.chkShowGroupByBox.Checked;

      CanvasBase.CanvasOptions.Grid_ShowGroupByBox = this.chkShowGroupByBox.Checked;
    }

    #endregion chkShowGroupByBox_CheckedChanged

    #region chkShowFixedHeaders_CheckedChanged

    /// <summary>
    /// When the Fixed Headers checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowFixedHeaders_CheckedChanged(object sender, System.EventArgs e)
    {
      // The box maps directly to the layout's UseFixedHeaders.
      this.grid.DisplayLayout.UseFixedHeaders = this.chkShowFixedHeaders.Checked;

      CanvasBase.CanvasOptions.Grid_ShowFixedHeaders = this.chkShowFixedHeaders.Checked;
    }

    #endregion chkShowFixedHeaders_CheckedChanged

    #region chkShowColScrollRegion_CheckedChanged

    /// <summary>
    /// When the ShowColScrollRegion Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowColScrollRegion_CheckedChanged(object sender, System.EventArgs e)
    {
      // Auto-fit is turned off before splitting so the columns can scroll across regions. Up to
      // four column regions are allowed, and the first one is split.
      if ( this.chkShowColScrollRegion.Checked )
      {
        this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
        this.grid.DisplayLayout.MaxColScrollRegions = 4;
        this.grid.DisplayLayout.ColScrollRegions[0].Split();
      }
      else
      {
        // Removing the extra regions restores ResizeAllColumns whatever chkAutoSizeColumns
        // currently shows.
        this.grid.DisplayLayout.ColScrollRegions.Clear();
        this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
      }

      // Refresh the rows to reflect the new state.
      this.grid.Rows.Refresh(RefreshRow.RefreshDisplay);

      CanvasBase.CanvasOptions.Grid_ShowColScrollRegion = this.chkShowColScrollRegion.Checked;
    }

    #endregion chkShowColScrollRegion_CheckedChanged

    #region chkShowErrors_CheckedChanged

    /// <summary>
    /// When the ShowErrors Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowErrors_CheckedChanged(object sender, System.EventArgs e)
    {
      // All of the work, including saving the flag, happens in VerifyShowErrors.
      this.VerifyShowErrors();
    }

    #endregion chkShowErrors_CheckedChanged

    #region chkShowRowScrollRegion_CheckedChanged

    /// <summary>
    /// When the ShowRowScrollRegion Checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkShowRowScrollRegion_CheckedChanged(object sender, System.EventArgs e)
    {
      if ( this.chkShowRowScrollRegion.Checked )
      {
        // Splits the first row scroll region. Clearing the collection takes the grid back to one
        // region.
        this.grid.DisplayLayout.RowScrollRegions[0].Split();
      }
      else
      {
        this.grid.DisplayLayout.RowScrollRegions.Clear();
      }

      // Refresh the rows to reflect the new state.
      this.grid.Rows.Refresh(RefreshRow.RefreshDisplay);

      // The box state is saved after the grid is refreshed.
      CanvasBase.CanvasOptions.Grid_ShowRowScrollRegion = this.chkShowRowScrollRegion.Checked;
    }

    #endregion chkShowRowScrollRegion_CheckedChanged

    #region chkShowPrompts_CheckedChanged

    /// <summary>
    /// Shows or hides the band 0 column keyed "PromptColumn". That column must exist, because the
    /// indexer is used without a check. The box is enabled only when ShouldEnablePrompts allows it.
    /// </summary>
    private void chkShowPrompts_CheckedChanged(object sender, System.EventArgs e)
    {
      UltraGridColumn column = this.grid.DisplayLayout.Bands[0].Columns["PromptColumn"];
      column.Hidden = !this.chkShowPrompts.Checked;

      CanvasBase.CanvasOptions.Grid_ShowRowPrompts = this.chkShowPrompts.Checked;
    }

    #endregion chkShowPrompts_CheckedChanged

    #region chkAutoSizeColumns_CheckedChanged

    /// <summary>
    /// When the Auto Size Columns checkbox is changed, the grid should display this information.
    /// </summary>
    private void chkAutoSizeColumns_CheckedChanged(object sender, System.EventArgs e)
    {
      // Do the auto sizing.
      if ( this.chkAutoSizeColumns.Checked )
      {
        grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
      }
      else
      {
        grid.DisplayLayout.AutoFitStyle = AutoFitStyle.None;

        foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
        {
          // Chaptered columns and the prompt column are skipped, and each remaining band 0 column
          // is resized to its content.
          if (!col.IsChaptered && col.Key != "PromptColumn" )
            col.PerformAutoResize();
        }
      }

      // The saved value follows the box.
      CanvasBase.CanvasOptions.Grid_StretchColumnsToFill = this.chkAutoSizeColumns.Checked;
    }

    #endregion chkAutoSizeColumns_CheckedChanged

    #region btnLoadDefaults_Click
	
    /// <summary>
    /// When the Load Defaults Button is clicked, the default options are restored.
    /// </summary>
    private void btnLoadDefaults_Click(object sender, System.EventArgs e)
    {
      // Clears the stored section and reloads every control, as ResetLayout does.
      this.ResetLayout();
    }
	
    #endregion btnLoadDefaults_Click

    #region chkShowHeaderCheckBoxes_CheckedChanged

    /// <summary>
    /// Toggles header check boxes between Always and Default. The value saved is the one read back
    /// from the grid's Override.
    /// </summary>
    private void chkShowHeaderCheckBoxes_CheckedChanged(object sender, System.EventArgs e)
    {
      if ( this.chkShowHeaderCheckBoxes.Checked )
        this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;
      else
        this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Default;

      // ResetProperties treats only Always as checked.
      CanvasBase.CanvasOptions.Grid_HeaderCheckBoxVisibility = this.grid.DisplayLayout.Override.HeaderCheckBoxVisibility;
    }

    #endregion chkShowHeaderCheckBoxes_CheckedChanged

    #region chkUseFilterProvider_CheckedChanged

    /// <summary>
    /// Attaches the filter UI provider while the box is checked and removes it (null) otherwise.
    /// The flag is then saved.
    /// </summary>
    private void chkUseFilterProvider_CheckedChanged( object sender, System.EventArgs e )
    {
      bool b = this.chkUseFilterProvider.Checked;
      this.grid.DisplayLayout.Override.FilterUIProvider = b ? this.ultraGridFilterUIProvider1 : null;
      CanvasBase.CanvasOptions.Grid_UseFilterProvider = b;
    }

    #endregion chkUseFilterProvider_CheckedChanged

    #region chkShowGroupHeader_CheckedChanged

    /// <summary>
    /// Checking the box adds a group with the text "Group Header" to band 0 and moves every column
    /// of band 0 into it. Clearing the box removes all of band 0's groups.
    /// </summary>
    private void chkShowGroupHeader_CheckedChanged( object sender, System.EventArgs e )
    {
      UltraGridBand band = this.grid.DisplayLayout.Bands[0];
      bool b = this.chkShowGroupHeader.Checked;

      if ( b )
      {
          UltraGridGroup newGroup = band.Groups.Add( "Group Header" );
          foreach ( UltraGridColumn column in band.Columns )
              column.Group = newGroup;
      }
      else
      {
          band.Groups.Clear();
      }

      // The saved flag follows the box.
      CanvasBase.CanvasOptions.Grid_ShowGroupHeader = b;
    }

    #endregion chkShowGroupHeader_CheckedChanged

    #region optEmptyMessages_ValueChanged

    /// <summary>
    /// Applies the chosen empty message by calling ConfigureEmptyMessageOptions with at most one
    /// True. Scroll regions are disabled only for NoDataSource, since that case unbinds the grid.
    /// VerifyShowErrors then re-applies row errors to any DataSet bound along the way.
    /// </summary>
    private void optEmptyMessages_ValueChanged( object sender, System.EventArgs e )
    {
      // Take no action, there's no item checked.
      if (this.optEmptyMessages.CheckedItem == null)
        return;

      // What the options are showing might not be the true representation of
      // what the Grid is supposed to be showing.
      switch ( (emptyMessageType)this.optEmptyMessages.CheckedItem.DataValue )
      {
        case emptyMessageType.None:
          this.ConfigureEmptyMessageOptions( DefaultableBoolean.False, DefaultableBoolean.False, DefaultableBoolean.False );
          this.chkShowColScrollRegion.Enabled = true;
          this.chkShowRowScrollRegion.Enabled = true;
          break;

        case emptyMessageType.NoDataSource:
          this.ConfigureEmptyMessageOptions( DefaultableBoolean.True, DefaultableBoolean.False, DefaultableBoolean.False );
          this.chkShowColScrollRegion.Enabled = false;
          this.chkShowRowScrollRegion.Enabled = false;
          break;

        case emptyMessageType.NoVisibleRows:
          this.ConfigureEmptyMessageOptions( DefaultableBoolean.False, DefaultableBoolean.True, DefaultableBoolean.False );
          this.chkShowColScrollRegion.Enabled = true;
          this.chkShowRowScrollRegion.Enabled = true;
          break;

        case emptyMessageType.NoRowsInDataSource:
          this.ConfigureEmptyMessageOptions( DefaultableBoolean.False, DefaultableBoolean.False, DefaultableBoolean.True );
          this.chkShowColScrollRegion.Enabled = true;
          this.chkShowRowScrollRegion.Enabled = true;
          break;
      }

      // Runs after every branch, because the branches can bind a new DataSet that has no errors
      // yet.
      this.VerifyShowErrors();
    }
	

    #endregion optEmptyMessages_ValueChanged
    #endregion EventHandler's
  }
}
