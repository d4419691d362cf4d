/*
 * A user control with four tabs of option buttons that sets the style of an explorer bar, a list
 * view, a tree and an Office nav bar, all assigned from outside through its properties. Each
 * option item carries an enum value. Picking an item writes that value to the matching control and
 * to the shared CanvasBase.CanvasOptions store. Assigning a control, or calling ResetLayout, runs
 * a Refresh method that reads the stored style and checks the option at the matching index. The
 * constructor must give the items their enum values before LocalizeStrings builds resource keys
 * from them.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinCarousel;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinLiveTileView;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinCalcManager.FormulaBuilder;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSpreadsheet;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// Summary description for NavigationOptionsUC.
	/// </summary>
	[ToolboxItem(false)]
	internal class NavigationOptionsUC : System.Windows.Forms.UserControl
	{
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl ultraTabPageControl2;
		private UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private UltraOptionSet optListView;
		private UltraListView listView;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private UltraOptionSet optTreeViewStyle;
        private UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private UltraOptionSet optExplorerBar;
		/// <summary>
		/// tree, explorerBar, listView and officeNavBar are the outside controls being styled. They
		/// stay null until their properties assign them, and each Refresh method does nothing while
		/// its control is null.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree tree;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar explorerBar;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Starts false. optTreeViewStyle_ValueChanged sets it true on the first change, so the
		/// tree's ViewStyle is set to Default only once per instance.
		/// </summary>
		private bool isFirstTreeViewStyleSetting;
		private Infragistics.Win.Misc.UltraButton btnReset;
		#region Page_NavBar
		private UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private UltraOptionSet optOfficeNavBarDisplayStyle;
		#endregion Page_NavBar

        /// <summary>
        /// Section of CanvasOptions that ResetLayout restores to its defaults.
        /// </summary>
        private const string NAVIGATION_SECTION_NAME = "NavigationCanvas";

		private Infragistics.Win.UltraWinOfficeNavBar.UltraOfficeNavBar officeNavBar;
		/// <summary>
		/// Starts false and is set true by the first Office nav bar style change, so the Text
		/// pre-set runs once per instance.
		/// </summary>
		private bool isFirstOfficeNavBarDisplayStyleSetting;

        #region Constructor

		public NavigationOptionsUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Item order fixes each style's index. RefreshExplorerBarStyle maps ExplorerBar
			// through VisualStudio2005Toolbox to indexes 0 to 4, so reordering items here needs
			// the same change there. These enum values replace the designer's string values, and
			// the ValueChanged handlers cast them directly.
			this.optExplorerBar.Items[0].DataValue = UltraExplorerBarStyle.ExplorerBar;
			this.optExplorerBar.Items[1].DataValue = UltraExplorerBarStyle.Listbar;
			this.optExplorerBar.Items[2].DataValue = UltraExplorerBarStyle.OutlookNavigationPane;
			this.optExplorerBar.Items[3].DataValue = UltraExplorerBarStyle.Toolbox;
			this.optExplorerBar.Items[4].DataValue = UltraExplorerBarStyle.VisualStudio2005Toolbox;


			// Details at 0 through Tiles at 4 must line up with the indexes used in
			// RefreshListViewStyle.
			this.optListView.Items[0].DataValue = UltraListViewStyle.Details;
			this.optListView.Items[1].DataValue = UltraListViewStyle.Icons;
			this.optListView.Items[2].DataValue = UltraListViewStyle.List;
			this.optListView.Items[3].DataValue = UltraListViewStyle.Thumbnails;
			this.optListView.Items[4].DataValue = UltraListViewStyle.Tiles;

			// ImageAndText, Image and Text take indexes 0 to 2, matching
			// RefreshOfficeNavBarDisplayStyle.
			this.optOfficeNavBarDisplayStyle.Items[0].DataValue = Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle.ImageAndText;
			this.optOfficeNavBarDisplayStyle.Items[1].DataValue = Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle.Image;
			this.optOfficeNavBarDisplayStyle.Items[2].DataValue = Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle.Text;

			// FreeForm, Grid, OutlookExpress and Standard take indexes 0 to 3, matching
			// RefreshTreeViewStyle.
			this.optTreeViewStyle.Items[0].DataValue = Infragistics.Win.UltraWinTree.ViewStyle.FreeForm;
			this.optTreeViewStyle.Items[1].DataValue = Infragistics.Win.UltraWinTree.ViewStyle.Grid;
			this.optTreeViewStyle.Items[2].DataValue = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
			this.optTreeViewStyle.Items[3].DataValue = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
			
			// Runs after the DataValue assignments, so each resource key ends in an enum name. For
			// example, the prefix CanvasOptions_Navigation_WT_ plus OutlookExpress, rather than
			// the designer's "Outlook Express".
			LocalizeStrings();
		}

		#endregion Constructor
		
        #region Finalize

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the designer's components. A call with
			// disposing false goes straight to the base.
			if( disposing )
			{
                if(this.components != null)
                {
                    this.components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#endregion Finalize

        #region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationOptionsUC));
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.optExplorerBar = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.optListView = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
			this.optTreeViewStyle = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.optOfficeNavBarDisplayStyle = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnReset = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optExplorerBar)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optListView)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
			this.ultraGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optTreeViewStyle)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optOfficeNavBarDisplayStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
			resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// ultraGroupBox1
			// 
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			appearance6.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox1.Appearance = appearance6;
			this.ultraGroupBox1.Controls.Add(this.optExplorerBar);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.UseAppStyling = false;
			// 
			// optExplorerBar
			// 
			resources.ApplyResources(this.optExplorerBar, "optExplorerBar");
			this.optExplorerBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.DataValue = "ExplorerBar";
			valueListItem2.DataValue = "ValueListItem0";
			resources.ApplyResources(valueListItem2, "valueListItem2");
			valueListItem2.ForceApplyResources = "";
			valueListItem3.DataValue = "";
			resources.ApplyResources(valueListItem3, "valueListItem3");
			valueListItem3.ForceApplyResources = "";
			valueListItem4.DataValue = "ValueListItem1";
			resources.ApplyResources(valueListItem4, "valueListItem4");
			valueListItem4.ForceApplyResources = "";
			valueListItem5.DataValue = "VisualStudio2005Toolbox";
			this.optExplorerBar.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5 });
			this.optExplorerBar.ItemSpacingVertical = 5;
			this.optExplorerBar.Name = "optExplorerBar";
			this.optExplorerBar.UseAppStyling = false;
			this.optExplorerBar.ValueChanged += new System.EventHandler(this.optExplorerBar_ValueChanged);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox3);
			resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// ultraGroupBox3
			// 
			resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
			appearance13.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox3.Appearance = appearance13;
			this.ultraGroupBox3.Controls.Add(this.optListView);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.UseAppStyling = false;
			// 
			// optListView
			// 
			resources.ApplyResources(this.optListView, "optListView");
			this.optListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem7.DataValue = "Details";
			resources.ApplyResources(valueListItem7, "valueListItem6");
			valueListItem7.ForceApplyResources = "";
			valueListItem8.DataValue = "Icons";
			resources.ApplyResources(valueListItem8, "valueListItem7");
			valueListItem8.ForceApplyResources = "";
			valueListItem9.DataValue = "List";
			resources.ApplyResources(valueListItem9, "valueListItem8");
			valueListItem9.ForceApplyResources = "";
			valueListItem10.DataValue = "Thumbnails";
			resources.ApplyResources(valueListItem10, "valueListItem9");
			valueListItem10.ForceApplyResources = "";
			valueListItem6.DataValue = "Tiles";
			resources.ApplyResources(valueListItem6, "valueListItem10");
			valueListItem6.ForceApplyResources = "";
			this.optListView.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem6 });
			this.optListView.ItemSpacingVertical = 5;
			this.optListView.Name = "optListView";
			this.optListView.UseAppStyling = false;
			this.optListView.ValueChanged += new System.EventHandler(this.optListView_ValueChanged);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox4);
			resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// ultraGroupBox4
			// 
			resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox4.Appearance = appearance1;
			this.ultraGroupBox4.Controls.Add(this.optTreeViewStyle);
			this.ultraGroupBox4.Name = "ultraGroupBox4";
			this.ultraGroupBox4.UseAppStyling = false;
			// 
			// optTreeViewStyle
			// 
			resources.ApplyResources(this.optTreeViewStyle, "optTreeViewStyle");
			this.optTreeViewStyle.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem16.DataValue = "FreeForm";
			resources.ApplyResources(valueListItem16, "valueListItem15");
			valueListItem16.ForceApplyResources = "";
			valueListItem17.DataValue = "Grid";
			resources.ApplyResources(valueListItem17, "valueListItem16");
			valueListItem17.ForceApplyResources = "";
			valueListItem18.DataValue = "Outlook Express";
			resources.ApplyResources(valueListItem18, "valueListItem17");
			valueListItem18.ForceApplyResources = "";
			valueListItem15.DataValue = "Standard";
			resources.ApplyResources(valueListItem15, "valueListItem18");
			valueListItem15.ForceApplyResources = "";
			this.optTreeViewStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem15 });
			this.optTreeViewStyle.ItemSpacingVertical = 5;
			this.optTreeViewStyle.Name = "optTreeViewStyle";
			this.optTreeViewStyle.UseAppStyling = false;
			this.optTreeViewStyle.ValueChanged += new System.EventHandler(this.optTreeViewStyle_ValueChanged);
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox2);
			resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			// 
			// ultraGroupBox2
			// 
			resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox2.Appearance = appearance2;
			this.ultraGroupBox2.Controls.Add(this.optOfficeNavBarDisplayStyle);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.UseAppStyling = false;
			// 
			// optOfficeNavBarDisplayStyle
			// 
			resources.ApplyResources(this.optOfficeNavBarDisplayStyle, "optOfficeNavBarDisplayStyle");
			this.optOfficeNavBarDisplayStyle.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem11.DataValue = "ImageAndText";
			resources.ApplyResources(valueListItem11, "valueListItem11");
			valueListItem11.ForceApplyResources = "";
			valueListItem12.DataValue = "Image";
			resources.ApplyResources(valueListItem12, "valueListItem12");
			valueListItem12.ForceApplyResources = "";
			valueListItem13.DataValue = "Text";
			resources.ApplyResources(valueListItem13, "valueListItem13");
			valueListItem13.ForceApplyResources = "";
			this.optOfficeNavBarDisplayStyle.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem11,
            valueListItem12,
            valueListItem13 });
			this.optOfficeNavBarDisplayStyle.ItemSpacingVertical = 5;
			this.optOfficeNavBarDisplayStyle.Name = "optOfficeNavBarDisplayStyle";
			this.optOfficeNavBarDisplayStyle.UseAppStyling = false;
			this.optOfficeNavBarDisplayStyle.ValueChanged += new System.EventHandler(this.optOfficeNavBarDisplayStyle_ValueChanged);
			// 
			// ultraTabControl1
			// 
			resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
			appearance19.BackColor = System.Drawing.SystemColors.Control;
			this.ultraTabControl1.Appearance = appearance19;
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			ultraTab1.Key = "ExplorerBar";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			resources.ApplyResources(ultraTab1, "ultraTab1");
			ultraTab1.ForceApplyResources = "";
			ultraTab2.Key = "ListView";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			resources.ApplyResources(ultraTab2, "ultraTab2");
			ultraTab2.ForceApplyResources = "";
			ultraTab3.Key = "Tree";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			resources.ApplyResources(ultraTab3, "ultraTab3");
			ultraTab3.ForceApplyResources = "";
			ultraTab4.Key = "OfficeNavBar";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			resources.ApplyResources(ultraTab4, "ultraTab4");
			ultraTab4.ForceApplyResources = "";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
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
			this.panel1.Controls.Add(this.btnReset);
			this.panel1.Controls.Add(this.ultraTabControl1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			appearance26.BorderColor = System.Drawing.Color.Transparent;
			appearance26.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			appearance26.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
			appearance26.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.btnReset.Appearance = appearance26;
			this.btnReset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance27.BorderColor = System.Drawing.Color.Transparent;
			appearance27.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
			appearance27.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance27.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.btnReset.HotTrackAppearance = appearance27;
			this.btnReset.Name = "btnReset";
			appearance83.BorderColor = System.Drawing.Color.Transparent;
			this.btnReset.PressedAppearance = appearance83;
			this.btnReset.ShowFocusRect = false;
			this.btnReset.ShowOutline = false;
			this.btnReset.UseAppStyling = false;
			this.btnReset.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.btnReset.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnReset.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// NavigationOptionsUC
			// 
			this.Controls.Add(this.panel1);
			this.Name = "NavigationOptionsUC";
			resources.ApplyResources(this, "$this");
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optExplorerBar)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optListView)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
			this.ultraGroupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optTreeViewStyle)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optOfficeNavBarDisplayStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent


        #region Properties

		/// <summary>
		/// Stores the bar and checks the option that matches the stored style, so the option set
		/// reflects CanvasOptions as soon as the control is known.
		/// </summary>
		public Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ExplorerBar
		{
			set
			{
				this.explorerBar = value;
				this.RefreshExplorerBarStyle();
			}
			get
			{
				return this.explorerBar;
			}
		}

		/// <summary>
		/// Same pattern as ExplorerBar: store the list view, then sync optListView from
		/// CanvasOptions.
		/// </summary>
		public Infragistics.Win.UltraWinListView.UltraListView ListView
		{
			set
			{
				this.listView = value;
				this.RefreshListViewStyle();
			}
			get
			{
				return this.listView;
			}
		}

		/// <summary>
		/// Stores the nav bar, then syncs optOfficeNavBarDisplayStyle from CanvasOptions.
		/// </summary>
		public Infragistics.Win.UltraWinOfficeNavBar.UltraOfficeNavBar OfficeNavBar
		{
			set
			{
				this.officeNavBar = value;
				this.RefreshOfficeNavBarDisplayStyle();
			}
			get
			{
				return this.officeNavBar;
			}
		}

		/// <summary>
		/// Stores the tree, then syncs optTreeViewStyle from CanvasOptions.
		/// </summary>
		public Infragistics.Win.UltraWinTree.UltraTree Tree
		{
			set
			{
				this.tree = value;
				this.RefreshTreeViewStyle();
			}
			get
			{
				return this.tree;
			}
		}

		#endregion Properties

        #region Methods

        #region ResetLayout

        /// <summary>
        /// Resets the NavigationCanvas section first, then re-syncs all four option sets. The order
        /// matters because each Refresh reads the values that were just reset.
        /// </summary>
        public void ResetLayout() 
        {
            CanvasBase.CanvasOptions.ResetSection(NAVIGATION_SECTION_NAME);
            this.RefreshExplorerBarStyle();
			this.RefreshListViewStyle();
			this.RefreshOfficeNavBarDisplayStyle();
			this.RefreshTreeViewStyle();
        }

        #endregion ResetLayout
      
        #region PrivateMethods

        #region RefreshExplorerBarStyle

		/// <summary>
		/// Maps the stored style's enum name to an option index, and any name not listed falls to
		/// index 0. If setting CheckedIndex changes the option set's value, its ValueChanged
		/// handler applies that style to the bar and stores it again.
		/// </summary>
		private void RefreshExplorerBarStyle()
		{
			if (this.explorerBar != null)
			{
				// lookup of the radio button to associate the property value with
				switch (CanvasBase.CanvasOptions.ExplorerBarStyle.ToString())
				{
					case "ExplorerBar":
					default:
						optExplorerBar.CheckedIndex = 0;
						break;
					case "Listbar":
						optExplorerBar.CheckedIndex = 1;
						break;
					case "OutlookNavigationPane":
						optExplorerBar.CheckedIndex = 2;
						break;
					case "Toolbox":
						optExplorerBar.CheckedIndex = 3;
						break;
					case "VisualStudio2005Toolbox":
						optExplorerBar.CheckedIndex = 4;
						break;
				}//end switch
			}
		}
		#endregion RefreshExplorerBarStyle

		#region RefreshListViewStyle
		/// <summary>
		/// A name that isn't listed falls to Icons at index 1. For example, a stored Thumbnails
		/// checks index 3.
		/// </summary>
		private void RefreshListViewStyle()
		{
			if (this.listView != null)
			{
				// lookup of the radio button to associate the property value with
				switch (CanvasBase.CanvasOptions.ListViewStyle.ToString())
				{
					case "Details":
						optListView.CheckedIndex = 0;
						break;
					case "Icons":
					default:
						optListView.CheckedIndex = 1;
						break;
					case "List":
						optListView.CheckedIndex = 2;
						break;
					case "Thumbnails":
						optListView.CheckedIndex = 3;
						break;
					case "Tiles":
						optListView.CheckedIndex = 4;
						break;
				}//end switch
			}
		}
		#endregion RefreshListViewStyle

		#region RefreshOfficeNavBarDisplayStyle
		/// <summary>
		/// Text and any name that isn't listed both check index 2.
		/// </summary>
		private void RefreshOfficeNavBarDisplayStyle()
		{
			if (this.officeNavBar != null)
			{
				// lookup of the radio button to associate the property value with
				switch (CanvasBase.CanvasOptions.OfficeNavBarDisplayStyle.ToString())
				{
					case "ImageAndText":
						this.optOfficeNavBarDisplayStyle.CheckedIndex = 0;
						break;
					case "Image":
						this.optOfficeNavBarDisplayStyle.CheckedIndex = 1;
						break;
					case "Text":
					default:
						this.optOfficeNavBarDisplayStyle.CheckedIndex = 2;
						break;
				}//end switch
			}
		}
		#endregion RefreshOfficeNavBarDisplayStyle

		#region RefreshTreeViewStyle
		/// <summary>
		/// The OutlookExpress case matches the enum name returned by ToString. Standard and any
		/// name that isn't listed check index 3.
		/// </summary>
		private void RefreshTreeViewStyle()
		{
			if (this.tree != null)
			{
				// lookup of the radio button to associate the property value with
				switch (CanvasBase.CanvasOptions.TreeViewStyle.ToString())
				{
					case "FreeForm":
						optTreeViewStyle.CheckedIndex = 0;
						break;
					case "Grid":
						optTreeViewStyle.CheckedIndex = 1;
						break;
					case "OutlookExpress":
						optTreeViewStyle.CheckedIndex = 2;
						break;
					case "Standard":
					default:
						optTreeViewStyle.CheckedIndex = 3;
						break;
				}//end switch
			}
		}
		#endregion RefreshTreeViewStyle

		#region LocalizeStrings
		/// <summary>
		/// Localizes the strings in the UI.
		/// </summary>
		private void LocalizeStrings()
		{
			// Each tab is looked up by the Key given in InitializeComponent, so renaming a tab key
			// there breaks the indexer here.
			this.btnReset.Text = Shared.SR.GetString("Canvases_ResetButton");

			this.ultraTabControl1.Tabs["ExplorerBar"].Text = Shared.SR.GetString("CanvasOptions_Navigation_ExplorerBarTab");
			this.ultraTabControl1.Tabs["ListView"].Text = Shared.SR.GetString("CanvasOptions_Navigation_ListViewTab");
			this.ultraTabControl1.Tabs["Tree"].Text = Shared.SR.GetString("CanvasOptions_Navigation_TreeTab");
			this.ultraTabControl1.Tabs["OfficeNavBar"].Text = Shared.SR.GetString("CanvasOptions_Navigation_OfficeNavBar");

			this.ultraGroupBox1.Text = Shared.SR.GetString("CanvasOptions_Navigation_ExplorerBarStyleGroup_Caption");
			// Each item's text comes from the prefix plus its enum name. For example, Listbar
			// gives the key CanvasOptions_Navigation_EB_Listbar.
			string key = "CanvasOptions_Navigation_EB_";
			foreach (Infragistics.Win.ValueListItem valueListItem in this.optExplorerBar.Items)
				valueListItem.DisplayText = Shared.SR.GetString(key + valueListItem.DataValue.ToString());

			this.ultraGroupBox3.Text = Shared.SR.GetString("CanvasOptions_Navigation_ListViewStyleGroup_Caption");
			key = "CanvasOptions_Navigation_LV_";
			foreach (Infragistics.Win.ValueListItem valueListItem in this.optListView.Items)
				valueListItem.DisplayText = Shared.SR.GetString(key + valueListItem.DataValue.ToString());

			this.ultraGroupBox2.Text = Shared.SR.GetString("CanvasOptions_Navigation_OfficeNavBarDisplayStyleGroup_Caption");
			key = "CanvasOptions_Navigation_ONB_";
			foreach (Infragistics.Win.ValueListItem valueListItem in this.optOfficeNavBarDisplayStyle.Items)
				valueListItem.DisplayText = Shared.SR.GetString(key + valueListItem.DataValue.ToString());

			this.ultraGroupBox4.Text = Shared.SR.GetString("CanvasOptions_Navigation_TreeViewStyleGroup_Caption");
			key = "CanvasOptions_Navigation_WT_";
			foreach (Infragistics.Win.ValueListItem valueListItem in this.optTreeViewStyle.Items)
				valueListItem.DisplayText = Shared.SR.GetString(key + valueListItem.DataValue.ToString());
		}
		#endregion LocalizeStrings
        

		#region optExplorerBar_ValueChanged
		/// <summary>
		/// Applies the checked item's enum to the bar, then stores it in CanvasOptions so later
		/// refreshes and resets read it. The cast relies on the constructor having set enum
		/// DataValues.
		/// </summary>
		private void optExplorerBar_ValueChanged(object sender, System.EventArgs e)
		{
			this.explorerBar.Style = (UltraExplorerBarStyle)optExplorerBar.CheckedItem.DataValue;
			CanvasBase.CanvasOptions.ExplorerBarStyle = (UltraExplorerBarStyle)optExplorerBar.CheckedItem.DataValue;
		}
		#endregion optExplorerBar_ValueChanged

		#region optListView_ValueChanged
		/// <summary>
		/// For example, checking the third item sets List on listView.View and on ListViewStyle. A
		/// later refresh reads "List" and checks index 2 again.
		/// </summary>
		private void optListView_ValueChanged(object sender, System.EventArgs e)
		{
			this.listView.View = (UltraListViewStyle)optListView.CheckedItem.DataValue;
			CanvasBase.CanvasOptions.ListViewStyle = (UltraListViewStyle)optListView.CheckedItem.DataValue;
		}
		#endregion optListView_ValueChanged

		#region optOfficeNavBarDisplayStyle_ValueChanged
		private void optOfficeNavBarDisplayStyle_ValueChanged(object sender, System.EventArgs e)
		{
			// On the first change since construction, DisplayStyle is set to Text before the
			// chosen style. The flag keeps this to a single time.
			if (!isFirstOfficeNavBarDisplayStyleSetting)
			{
				this.officeNavBar.ItemSettings.DisplayStyle = Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle.Text;
				isFirstOfficeNavBarDisplayStyleSetting = true;
			}
			this.officeNavBar.ItemSettings.DisplayStyle = (Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle)optOfficeNavBarDisplayStyle.CheckedItem.DataValue;
			CanvasBase.CanvasOptions.OfficeNavBarDisplayStyle = (Infragistics.Win.UltraWinOfficeNavBar.ItemDisplayStyle)optOfficeNavBarDisplayStyle.CheckedItem.DataValue;
		}
		#endregion optOfficeNavBarDisplayStyle_ValueChanged

		#region optTreeViewStyle_ValueChanged
		private void optTreeViewStyle_ValueChanged(object sender, System.EventArgs e)
		{
			// On the first change only, ViewStyle is set to Default before the chosen style is
			// applied.
			if (!isFirstTreeViewStyleSetting)
			{
				tree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Default;
				isFirstTreeViewStyleSetting = true;
			}
			this.tree.ViewStyle = (Infragistics.Win.UltraWinTree.ViewStyle)optTreeViewStyle.CheckedItem.DataValue;
			CanvasBase.CanvasOptions.TreeViewStyle = (Infragistics.Win.UltraWinTree.ViewStyle)optTreeViewStyle.CheckedItem.DataValue;
		}
		#endregion optTreeViewStyle_ValueChanged
		
		#region btnReset_Click
		/// <summary>
		/// The reset button goes through ResetLayout, so defaults and option sets are restored
		/// together.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			this.ResetLayout();
		}
		#endregion btnReset_Click

        #endregion PrivateMethods

        #endregion Methods
	}

}
