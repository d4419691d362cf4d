/*
 * A user control that demonstrates a grid bound to generated data, an inline print preview with a
 * page thumbnail, a print preview dialog and a status bar with many panel styles. The constructor
 * first runs the designer setup, then builds a 75-row table, binds it to the grid and localizes
 * captions. A single grid print document feeds the preview control, the dialog and, through the
 * preview control, the thumbnail. The first status bar panel's text follows the expandable group
 * box's state, and dragging the size grip is cancelled. The control subscribes to the static
 * StyleManager.StyleChanged event on construction and unsubscribes in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Printing;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    [ToolboxItem(false)]
    public class MiscCanvasUC : System.Windows.Forms.UserControl
    {
        #region memeber variables

        /// <summary>
        /// Passed to DummyDataCreator.GetData to describe the columns of the generated table,
        /// before the two extra columns are added in BuildDataSet.
        /// </summary>
        private Type[] columnTypes = new Type[] { typeof(String), typeof(Decimal), typeof(Color), typeof(Decimal), typeof(DateTime), typeof(double) };
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraPrintPreviewControl ultraPrintPreviewControl1;
        private UltraPrintPreviewThumbnail ultraPrintPreviewThumbnail1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private UltraButton btnShowDialog;
        private System.ComponentModel.IContainer components;
        private DataTable dtSource; // normal source for UI.

        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument ultraGridPrintDocument1;

        private UltraStatusBar ultraStatusBar1;
        private UltraTextEditor ultraTextEditor1;
        private UltraLabel lblPrintPreviews;
        private UltraGroupBox grpGridPreview;
        private UltraExpandableGroupBox grpPrintPreviewExpandable;
        private UltraButton btnRefreshPreview;

        #endregion

        #region private methods
        #region LocalizeStrings
        /// <summary>
        /// The status bar indices used here follow the order of the AddRange call in
        /// InitializeComponent: 0 is the spring panel, 1 the auto-status panel, 6 the marquee, 8
        /// the state button, 9 the button and 10 the last panel. Reordering the panels there
        /// changes which panel each caption lands on. Panels not listed keep the text applied from
        /// resources.
        /// </summary>
        private void LocalizeStrings()
        {
            this.lblPrintPreviews.Text = Infragistics.Shared.SR.GetString("Canvases_Misc_PrintPreviews_Label_Caption");
            this.btnShowDialog.Text = Infragistics.Shared.SR.GetString("Canvases_Misc_ShowPrintPreview_Button_Caption");
            this.grpGridPreview.Text = Infragistics.Shared.SR.GetString("Canvases_Misc_GridPreview_Groupbox_Caption");

            this.grpPrintPreviewExpandable.Text = Infragistics.Shared.SR.GetString("Canvases_Misc_Expandable_GroupBox_Caption");
            this.btnRefreshPreview.Text = Infragistics.Shared.SR.GetString("Canvases_Misc_RefreshPreview_Caption");

            // This is the starting caption; ultraExpandableGroupBox1_ExpandedStateChanged swaps it
            // between the expanded and collapsed strings afterwards.
            this.ultraStatusBar1.Panels[0].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_GroupBoxExpanded");
            this.ultraStatusBar1.Panels[1].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_AutoStatus");
            this.ultraStatusBar1.Panels[6].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_MarqueeText");
            this.ultraStatusBar1.Panels[8].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_State");
            this.ultraStatusBar1.Panels[9].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_Button");
            this.ultraStatusBar1.Panels[10].Text = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_Text");
            this.ultraStatusBar1.Panels[10].NotificationBadgeText = Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_Badge");
        }
        #endregion LocalizeStrings

        #region BuildDataSet()

        private void BuildDataSet()
        {
            // create a Datatable with record count == 75.
            dtSource = DummyDataCreator.GetData(75, this.columnTypes);
            // add some more columns.
            dtSource.Columns.Add("Int32 1", typeof(System.Int32));
            dtSource.Columns.Add("Font Name", typeof(System.String));

            // fill with some data.
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                // Gives spread-out values below 100000: row 0 gets 11111, row 8 gets 99999, and
                // row 9 gets 111110 % 100000 = 11110.
                dtSource.Rows[i]["Int32 1"] = ((i + 1) * 11111) % 100000;
                // Even-indexed rows get "Ariel" and odd-indexed rows get "Verdana".
                dtSource.Rows[i]["Font Name"] = i % 2 == 0 ? "Ariel" : "Verdana";
            }
        }
        #endregion BuildDataSet()
        #endregion private methods

        #region public methods
        #region RefreshPrintPreview()
        /// <summary>
        /// Rebuilds the inline preview from ultraGridPrintDocument1, the document shared with the
        /// dialog, so the thumbnail tied to the same preview control shows the new pages too.
        /// </summary>
        public void RefreshPrintPreview()
        {
            // Generate the print preview
            this.ultraPrintPreviewControl1.GeneratePreview(true);
        }
        #endregion RefreshPrintPreview()
        #endregion public methods

        #region constructors

        /// <summary>
        /// InitializeComponent must run first, because ultraGrid1 and the status bar panels used by
        /// BuildDataSet's binding and by LocalizeStrings are created there.
        /// </summary>
        public MiscCanvasUC(IContainer container)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // build dummy dataset
            this.BuildDataSet();

            // assign the dummy data source to the grid.
            this.ultraGrid1.DataSource = this.dtSource;

            // register for events
            this.Load += new EventHandler(MiscCanvasUC_Load);

            // Localize some strings
            LocalizeStrings();
            // The static event holds a reference to this control until Dispose removes the
            // handler.
            StyleManager.StyleChanged += new StyleChangedEventHandler(StyleManager_StyleChanged);
        }
        #endregion constructors

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in the constructor.
                StyleManager.StyleChanged -= new StyleChangedEventHandler(StyleManager_StyleChanged);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiscCanvasUC));
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel9 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel10 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel11 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.ultraPrintPreviewControl1 = new Infragistics.Win.Printing.UltraPrintPreviewControl();
            this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPrintPreviews = new Infragistics.Win.Misc.UltraLabel();
            this.grpPrintPreviewExpandable = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraPrintPreviewThumbnail1 = new Infragistics.Win.Printing.UltraPrintPreviewThumbnail();
            this.grpGridPreview = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.btnShowDialog = new Infragistics.Win.Misc.UltraButton();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.btnRefreshPreview = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraPrintPreviewControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPrintPreviewExpandable)).BeginInit();
            this.grpPrintPreviewExpandable.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraPrintPreviewThumbnail1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGridPreview)).BeginInit();
            this.grpGridPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).BeginInit();
            this.ultraStatusBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPrintPreviewControl1
            // 
            this.ultraPrintPreviewControl1.BackColorInternal = System.Drawing.SystemColors.ControlDark;
            this.ultraPrintPreviewControl1.DisplayPreviewStatus = false;
            resources.ApplyResources(this.ultraPrintPreviewControl1, "ultraPrintPreviewControl1");
            this.ultraPrintPreviewControl1.Document = this.ultraGridPrintDocument1;
            this.ultraPrintPreviewControl1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.ultraPrintPreviewControl1.Name = "ultraPrintPreviewControl1";
            // 
            // ultraGridPrintDocument1
            // 
            this.ultraGridPrintDocument1.Grid = this.ultraGrid1;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.WeightX = 1F;
            gridBagConstraint1.WeightY = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraGrid1, gridBagConstraint1);
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraGrid1, new System.Drawing.Size(224, 80));
            this.ultraGrid1.InitializePrint += new Infragistics.Win.UltraWinGrid.InitializePrintEventHandler(this.ultraGrid1_InitializePrint);
            // 
            // ultraTextEditor1
            // 
            resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            // 
            // lblPrintPreviews
            // 
            resources.ApplyResources(this.lblPrintPreviews, "lblPrintPreviews");
            this.lblPrintPreviews.Name = "lblPrintPreviews";
            // 
            // grpPrintPreviewExpandable
            // 
            resources.ApplyResources(this.grpPrintPreviewExpandable, "grpPrintPreviewExpandable");
            this.grpPrintPreviewExpandable.ContentPadding.Bottom = 15;
            this.grpPrintPreviewExpandable.ContentPadding.Left = 15;
            this.grpPrintPreviewExpandable.ContentPadding.Right = 15;
            this.grpPrintPreviewExpandable.ContentPadding.Top = 15;
            this.grpPrintPreviewExpandable.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.grpPrintPreviewExpandable.ExpandedSize = new System.Drawing.Size(726, 360);
            this.grpPrintPreviewExpandable.Name = "grpPrintPreviewExpandable";
            this.grpPrintPreviewExpandable.ExpandedStateChanged += new System.EventHandler(this.ultraExpandableGroupBox1_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ultraPrintPreviewControl1);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // ultraPrintPreviewThumbnail1
            // 
            this.ultraPrintPreviewThumbnail1.BackColorInternal = System.Drawing.SystemColors.ControlDark;
            this.ultraPrintPreviewThumbnail1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.WeightX = 2F;
            gridBagConstraint2.WeightY = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraPrintPreviewThumbnail1, gridBagConstraint2);
            resources.ApplyResources(this.ultraPrintPreviewThumbnail1, "ultraPrintPreviewThumbnail1");
            this.ultraPrintPreviewThumbnail1.Name = "ultraPrintPreviewThumbnail1";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraPrintPreviewThumbnail1, new System.Drawing.Size(324, 208));
            this.ultraPrintPreviewThumbnail1.PreviewControl = this.ultraPrintPreviewControl1;
            // 
            // grpGridPreview
            // 
            resources.ApplyResources(this.grpGridPreview, "grpGridPreview");
            this.grpGridPreview.ContentPadding.Bottom = 15;
            this.grpGridPreview.ContentPadding.Left = 15;
            this.grpGridPreview.ContentPadding.Right = 15;
            this.grpGridPreview.ContentPadding.Top = 15;
            this.grpGridPreview.Controls.Add(this.ultraGrid1);
            this.grpGridPreview.Controls.Add(this.ultraPrintPreviewThumbnail1);
            this.grpGridPreview.Name = "grpGridPreview";
            this.ultraGridBagLayoutManager1.ContainerControl = this.grpGridPreview;
            // 
            // btnShowDialog
            // 
            resources.ApplyResources(this.btnShowDialog, "btnShowDialog");
            this.btnShowDialog.Name = "btnShowDialog";
            this.btnShowDialog.Click += new System.EventHandler(this.btnShowDialog_Click);
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // ultraStatusBar1
            // 
            this.ultraStatusBar1.Controls.Add(this.ultraTextEditor1);
            resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            resources.ApplyResources(ultraStatusPanel1.KeyStateInfo, "ultraStatusPanel1.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel1.ProgressBarInfo, "ultraStatusPanel1.ProgressBarInfo");
            ultraStatusPanel1.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.AutoStatusText;
            resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
            resources.ApplyResources(ultraStatusPanel2.KeyStateInfo, "ultraStatusPanel2.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel2.ProgressBarInfo, "ultraStatusPanel2.ProgressBarInfo");
            ultraStatusPanel2.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel3.Control = this.ultraPrintPreviewControl1;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel3");
            resources.ApplyResources(ultraStatusPanel3.KeyStateInfo, "ultraStatusPanel3.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel3.ProgressBarInfo, "ultraStatusPanel3.ProgressBarInfo");
            ultraStatusPanel3.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel4.Control = this.ultraTextEditor1;
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer;
            ultraStatusPanel4.WrapText = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraStatusPanel4, "ultraStatusPanel4");
            resources.ApplyResources(ultraStatusPanel4.KeyStateInfo, "ultraStatusPanel4.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel4.ProgressBarInfo, "ultraStatusPanel4.ProgressBarInfo");
            ultraStatusPanel4.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel5.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            resources.ApplyResources(ultraStatusPanel5, "ultraStatusPanel5");
            resources.ApplyResources(ultraStatusPanel5.KeyStateInfo, "ultraStatusPanel5.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel5.ProgressBarInfo, "ultraStatusPanel5.ProgressBarInfo");
            ultraStatusPanel5.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel6.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel6.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            resources.ApplyResources(ultraStatusPanel6, "ultraStatusPanel6");
            resources.ApplyResources(ultraStatusPanel6.KeyStateInfo, "ultraStatusPanel6.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel6.ProgressBarInfo, "ultraStatusPanel6.ProgressBarInfo");
            ultraStatusPanel6.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel7.MarqueeInfo.Delay = 1000;
            ultraStatusPanel7.MarqueeInfo.MarqueeStyle = Infragistics.Win.UltraWinStatusBar.MarqueeStyle.RightToLeft;
            ultraStatusPanel7.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Marquee;
            resources.ApplyResources(ultraStatusPanel7, "ultraStatusPanel7");
            resources.ApplyResources(ultraStatusPanel7.KeyStateInfo, "ultraStatusPanel7.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel7.ProgressBarInfo, "ultraStatusPanel7.ProgressBarInfo");
            ultraStatusPanel7.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel8.ProgressBarInfo.Value = 25;
            ultraStatusPanel8.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel8.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress;
            resources.ApplyResources(ultraStatusPanel8, "ultraStatusPanel8");
            resources.ApplyResources(ultraStatusPanel8.ProgressBarInfo, "ultraStatusPanel8.ProgressBarInfo");
            resources.ApplyResources(ultraStatusPanel8.KeyStateInfo, "ultraStatusPanel8.KeyStateInfo");
            ultraStatusPanel8.ForceApplyResources = "|ProgressBarInfo|KeyStateInfo";
            resources.ApplyResources(appearance1, "appearance1");
            ultraStatusPanel9.Appearance = appearance1;
            ultraStatusPanel9.Checked = true;
            ultraStatusPanel9.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.StateButton;
            resources.ApplyResources(ultraStatusPanel9, "ultraStatusPanel9");
            resources.ApplyResources(ultraStatusPanel9.KeyStateInfo, "ultraStatusPanel9.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel9.ProgressBarInfo, "ultraStatusPanel9.ProgressBarInfo");
            ultraStatusPanel9.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            ultraStatusPanel10.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            resources.ApplyResources(ultraStatusPanel10, "ultraStatusPanel10");
            resources.ApplyResources(ultraStatusPanel10.KeyStateInfo, "ultraStatusPanel10.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel10.ProgressBarInfo, "ultraStatusPanel10.ProgressBarInfo");
            ultraStatusPanel10.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            resources.ApplyResources(ultraStatusPanel11, "ultraStatusPanel11");
            resources.ApplyResources(ultraStatusPanel11.KeyStateInfo, "ultraStatusPanel11.KeyStateInfo");
            resources.ApplyResources(ultraStatusPanel11.ProgressBarInfo, "ultraStatusPanel11.ProgressBarInfo");
            ultraStatusPanel11.ForceApplyResources = "|KeyStateInfo|ProgressBarInfo";
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7,
            ultraStatusPanel8,
            ultraStatusPanel9,
            ultraStatusPanel10,
            ultraStatusPanel11});
            this.ultraStatusBar1.BeforeDragSizeGrip += new System.ComponentModel.CancelEventHandler(this.ultraStatusBar1_BeforeDragSizeGrip);
            // 
            // btnRefreshPreview
            // 
            resources.ApplyResources(this.btnRefreshPreview, "btnRefreshPreview");
            this.btnRefreshPreview.Name = "btnRefreshPreview";
            this.btnRefreshPreview.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // MiscCanvasUC
            // 
            this.Controls.Add(this.btnRefreshPreview);
            this.Controls.Add(this.ultraStatusBar1);
            this.Controls.Add(this.grpGridPreview);
            this.Controls.Add(this.grpPrintPreviewExpandable);
            this.Controls.Add(this.lblPrintPreviews);
            this.Controls.Add(this.btnShowDialog);
            this.Name = "MiscCanvasUC";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.ultraPrintPreviewControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPrintPreviewExpandable)).EndInit();
            this.grpPrintPreviewExpandable.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraPrintPreviewThumbnail1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGridPreview)).EndInit();
            this.grpGridPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).EndInit();
            this.ultraStatusBar1.ResumeLayout(false);
            this.ultraStatusBar1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Opens modally, owned by this control; it prints from the same grid print document as the
        /// inline preview.
        /// </summary>
        private void btnShowDialog_Click(object sender, System.EventArgs e)
        {
            this.ultraPrintPreviewDialog1.ShowDialog(this);
        }

        private void MiscCanvasUC_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sets the page layout used for the grid's printed pages: columns are scaled to fit one
        /// page width, with a fixed header and footer on each page.
        /// </summary>
        private void ultraGrid1_InitializePrint(object sender, Infragistics.Win.UltraWinGrid.CancelablePrintEventArgs e)
        {
            e.DefaultLogicalPageLayoutInfo.FitWidthToPages = 1;
            e.DefaultLogicalPageLayoutInfo.PageHeader = "Infragistics Page Header";
            e.DefaultLogicalPageLayoutInfo.PageFooter = "Infragistics Page Footer";
        }

        private void ultraExpandableGroupBox1_ExpandedStateChanged(object sender, System.EventArgs e)
        {
            // Reads the group box's current state after the change to choose between the expanded
            // and collapsed captions for panel 0.
            this.ultraStatusBar1.Panels[0].Text = this.grpPrintPreviewExpandable.Expanded ? Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_GroupBoxExpanded") : Infragistics.Shared.SR.GetString("Canvases_Misc_StatusBarPanel_GroupBoxCollapsed");
        }

        /// <summary>
        /// Handles the status bar's BeforeDragSizeGrip event so that the size grip can never resize
        /// the control.
        /// </summary>
        private void ultraStatusBar1_BeforeDragSizeGrip(object sender, CancelEventArgs e)
        {
            // Setting cancel to true cancels the sizing.
            e.Cancel = true;
        }

        private void ultraButton1_Click(object sender, EventArgs e)
        {
            // Lets the user rebuild the inline preview on request through the public
            // RefreshPrintPreview.
            RefreshPrintPreview();
        }

        private void StyleManager_StyleChanged(object sender, StyleChangedEventArgs e)
        {
        }
    }
}
