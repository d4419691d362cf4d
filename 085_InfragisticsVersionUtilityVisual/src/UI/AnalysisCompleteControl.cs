/*
 * Shows the result of the source analysis and lets the user choose how to continue the upgrade.
 * BeginWork resolves the target version and CLR, then fills the tree with the analysis messages
 * and sets the links and buttons for a custom or standard upgrade. The link and button states
 * follow the CustomUpgrade flag in the shared options reached through SourceChanger.Options. The
 * upgrade button moves the inherited UpgradeHelper forward with GoToNextState. The
 * upgrade-to-latest link rewrites the options and calls GoToPreviousState so the analysis runs
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.VersionUtilitySupport.Core.File.Types;
using Infragistics.VersionUtilitySupport.Core.Utilities;
using Infragistics.VersionUtilitySupport.Core;
using Infragistics.Win.UltraWinTree;
using Infragistics.VersionUtilitySupport.Core.Product;
using Microsoft.VisualStudio.Shell;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    public class AnalysisCompleteControl : UpgradeUtilityUserControlBase
    {
        #region Member Variables

        /// <summary>
        /// Counter behind the tree node keys. It is reset only in the constructor, not when the
        /// tree is cleared, so keys stay unique across repeated BeginWork calls.
        /// </summary>
        private int treeKeyID;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel lblHeader;
        private Infragistics.Win.Misc.UltraLabel lblDescription;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel llOptions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel llUpgradeToLatest;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.Misc.UltraLabel lblUpgradeVolume;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
        private System.Windows.Forms.Panel panelLabelHolder;
        private Infragistics.Win.Misc.UltraButton btnUpgrade;

        #endregion // Member Variables
        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because the localized texts below replace the text
        /// the designer loaded.
        /// </summary>
        public AnalysisCompleteControl()
        {
            InitializeComponent();
            this.lblHeader.Text = SR.GetString("VUUI_AnalysisComplete");
            this.lblDescription.Text = SR.GetString("VUUI_AnalysisDescription");
            this.btnUpgrade.Text = SR.GetString("VUUI_ProceedUpgrade");
            this.llOptions.Text = SR.GetString("VUUI_UpgradeOptions");
            this.btnClose.Text = SR.GetString("VUUI_Close");
            treeKeyID = 0;
        }
        #endregion // Constructor

        public override void BeginWork()
        {
            base.BeginWork();
            // The messages are read before the tree is cleared, and the tree is then rebuilt from
            // them.
            List<MessageNode> nodes = this.UpgradeHelper.GetMessages();
            ultraTree1.Nodes.Clear();

            string currentVersion = SourceChanger.Options.UserSpecifiedProductVersion;
            string currentClr = SourceChanger.Options.CurrentClr;

            // Stays null unless the auto-pick below runs and finds a product. The auto-pick runs
            // only when the user gave neither a version nor assembly paths.
            IGProduct product = null;
            // check to see if we have any NetAdvantage assemblies to update
            if (string.IsNullOrEmpty(currentVersion) && SourceChanger.Options.UserSpecifiedAssemblyPaths.Count <= 0)
            {
                int volume = 0;
                int tempVol;

                // Keeps the installed product with the highest numeric volume whose short name
                // lacks "Common" and whose CLR fits. For example, volumes "10" and "11" with
                // matching CLRs select "11".
                foreach (IGProductGroup group in SourceChanger.Options.CurrentlyInstalledProductVolumes.ProductGroups)
                {
                    foreach (IGProduct p in group.Volumes)
                    {
                        // we do not want to update to the common assemblies - they are not checked into source control and 
                        // will most likly break the source
                        if (!p.ShortName.Contains("Common"))
                        {
                            tempVol = -1;
                            // TryParse overwrites tempVol with 0 when parsing fails. A product
                            // with an unparseable volume therefore never beats the starting value
                            // of 0. Because the test below uses strict "greater than", the first
                            // product found wins a tie.
                            int.TryParse(p.Volume, out tempVol);
                            // The && binds tighter than ||. A product passes if its CLR equals
                            // currentClr ignoring case, or if no CLR is set at all.
                            if (!string.IsNullOrEmpty(currentClr) && p.Clr.ToUpper().Equals(currentClr.ToUpper()) || string.IsNullOrEmpty(currentClr))
                            {
                                if (tempVol > volume)
                                {
                                    volume = tempVol;
                                    product = p;
                                }
                            }
                        }

                    }
                }

                if (product != null)
                {
                    currentVersion = product.ToString();

                    // The chosen product's CLR is adopted only when none was specified, so a
                    // user-set CLR is kept.
                    if (string.IsNullOrEmpty(currentClr))
                        currentClr = product.Clr;
                }

            }

            if (!string.IsNullOrEmpty(currentVersion))
            {
                if (!SourceChanger.Options.CustomUpgrade)
                {
                    // Only the volume part of the version string is kept. It and the CLR are
                    // stored on UpgradeHelper so that llUpgradeToLatest_Click can write them back
                    // into the options later.
                    double latestVolume = ProductUtilities.ParseOutVolumeOnly(currentVersion);
                    this.UpgradeHelper.LatestVolume = latestVolume.ToString();
                    this.UpgradeHelper.CurrentClr = currentClr;
                    this.lblUpgradeVolume.Text = SR.GetString("VUU_UpdatingTo") + " " +
                        latestVolume.ToString() + " " + ClrUtilities.FixupClrUI(currentClr);
                }
                else
                {
                    // A custom upgrade only updates the label text and leaves UpgradeHelper
                    // unchanged.
                    this.lblUpgradeVolume.Text = SR.GetString("VUU_UpdatingTo") + " " +
                        ProductUtilities.ParseOutVolumeOnly(currentVersion) + " " +
                        ClrUtilities.FixupClrUI(currentClr);
                }
            }
            // no version specified, custom upgrade
            else if (string.IsNullOrEmpty(currentVersion))
                this.lblUpgradeVolume.Text =SR.GetString("VUU_CustomUpgradePathSelected");

            // add any messages to the ultraTree1 control
            foreach (MessageNode node in nodes)
            {
                // Adds each top-level message, and PoplulateTree recurses into its children.
                PoplulateTree(ultraTree1.Nodes, node);
            }

            // we should have already handled if there is a custom upgrade path
            if (SourceChanger.Options.CustomUpgrade)
            {
                this.llOptions.Text = SR.GetString("VUUI_EditOptions");
                this.btnUpgrade.Text = SR.GetString("VUUI_CustomUpgrade");
                this.llUpgradeToLatest.Text = SR.GetString("VUUI_ProceedUpgrade");
                Point point = this.llOptions.Location;
                // The standard branch below moves llOptions onto llUpgradeToLatest's spot. Here it
                // is shifted left by that link's width so the two do not overlap. The X check
                // stops a second shift when BeginWork runs again.
                if (point.X == this.llUpgradeToLatest.Location.X)
                    this.llOptions.Location = new Point(this.llOptions.Location.X - this.llUpgradeToLatest.Size.Width, this.llOptions.Location.Y);
                this.llUpgradeToLatest.Visible = true;
                
            }
            else if (!SourceChanger.Options.CustomUpgrade)
            {
                this.btnUpgrade.Text = SR.GetString("VUUI_ProceedUpgrade");
                this.llOptions.Text = SR.GetString("VUUI_UpgradeOptions");
                // llOptions takes the position of the link that is about to be hidden.
                this.llOptions.Location = this.llUpgradeToLatest.Location;
                this.llUpgradeToLatest.Visible = false;
            }

            // The buttons are evaluated only when some assembly source exists. Otherwise a message
            // box is shown and the enabled state of the buttons stays as it was.
            if (SourceChanger.Options.UserSpecifiedAssemblyPaths.Count != 0 ||
                SourceChanger.Options.CurrentlyInstalledProductVolumes.ProductGroups.Count != 0)
            {
                EnableUpgradeOptions();
            }

            else
            {
                System.Windows.Forms.MessageBox.Show(SR.GetString("VUUI_NoNAInstalled"));
            }
        }

        #region Button Click Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            // close the settings form when the X is clicked.
            SourceChanger.Options = null;
            // Clears the shared options and then disposes the parent container along with this
            // control.
            this.Parent.Dispose();
        }

        private void llOptions_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog that shares this page's UpgradeHelper.
            SettingsForm setForm = new SettingsForm(this.UpgradeHelper);
            setForm.ShowDialog();
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // Advances the helper's state to start the upgrade.
            this.UpgradeHelper.GoToNextState();
        }

        #endregion // Button Click Event Handlers Etc...

        #region Infragistics Auto-Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container owns imageList1, so disposing it releases the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that loads layout, fonts and images from resources. It also attaches the
        /// Click handlers for llOptions, llUpgradeToLatest, btnClose and btnUpgrade.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisCompleteControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblUpgradeVolume = new Infragistics.Win.Misc.UltraLabel();
            this.llOptions = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.lblHeader = new Infragistics.Win.Misc.UltraLabel();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.llUpgradeToLatest = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelLabelHolder = new System.Windows.Forms.Panel();
            this.btnUpgrade = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.panelLabelHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "warning_new32.png");
            // 
            // lblUpgradeVolume
            // 
            appearance1.FontData.Name = resources.GetString("resource.Name");
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance1.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(appearance1, "appearance1");
            this.lblUpgradeVolume.Appearance = appearance1;
            resources.ApplyResources(this.lblUpgradeVolume, "lblUpgradeVolume");
            this.lblUpgradeVolume.Name = "lblUpgradeVolume";
            // 
            // llOptions
            // 
            appearance2.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            appearance2.FontData.Name = resources.GetString("resource.Name1");
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance2.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance2.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.llOptions.ActiveLinkAppearance = appearance2;
            resources.ApplyResources(this.llOptions, "llOptions");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance3.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            appearance3.FontData.Name = resources.GetString("resource.Name2");
            appearance3.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
            appearance3.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString1");
            appearance3.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Right;
            resources.ApplyResources(appearance3, "appearance3");
            this.llOptions.Appearance = appearance3;
            appearance4.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance4.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            appearance4.FontData.Name = resources.GetString("resource.Name3");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints3")));
            appearance4.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString2");
            appearance4.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.llOptions.HotTrackLinkAppearance = appearance4;
            appearance5.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            appearance5.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints4")));
            appearance5.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString3");
            appearance5.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.llOptions.LinkAppearance = appearance5;
            this.llOptions.Name = "llOptions";
            this.llOptions.TabStop = true;
            this.llOptions.Click += new System.EventHandler(this.llOptions_Click);
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = resources.GetObject("ultraPictureBox1.Image");
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            // 
            // lblHeader
            // 
            appearance6.FontData.BoldAsString = resources.GetString("resource.BoldAsString4");
            appearance6.FontData.Name = resources.GetString("resource.Name4");
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints5")));
            appearance6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblHeader.Appearance = appearance6;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // lblDescription
            // 
            appearance7.FontData.Name = resources.GetString("resource.Name5");
            appearance7.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints6")));
            appearance7.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblDescription.Appearance = appearance7;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // llUpgradeToLatest
            // 
            appearance8.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance8.FontData.BoldAsString = resources.GetString("resource.BoldAsString5");
            appearance8.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints7")));
            appearance8.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString4");
            appearance8.ForeColor = System.Drawing.Color.DimGray;
            this.llUpgradeToLatest.ActiveLinkAppearance = appearance8;
            resources.ApplyResources(this.llUpgradeToLatest, "llUpgradeToLatest");
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance9.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance9.FontData.BoldAsString = resources.GetString("resource.BoldAsString6");
            appearance9.FontData.Name = resources.GetString("resource.Name6");
            appearance9.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints8")));
            appearance9.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString5");
            appearance9.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Right;
            resources.ApplyResources(appearance9, "appearance9");
            this.llUpgradeToLatest.Appearance = appearance9;
            appearance10.FontData.BoldAsString = resources.GetString("resource.BoldAsString7");
            appearance10.FontData.Name = resources.GetString("resource.Name7");
            appearance10.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints9")));
            appearance10.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString6");
            appearance10.ForeColor = System.Drawing.Color.FromArgb(0, 130, 217);
            this.llUpgradeToLatest.HotTrackLinkAppearance = appearance10;
            this.llUpgradeToLatest.Name = "llUpgradeToLatest";
            this.llUpgradeToLatest.TabStop = true;
            this.llUpgradeToLatest.Click += new System.EventHandler(this.llUpgradeToLatest_Click);
            // 
            // btnClose
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance11.FontData.BoldAsString = resources.GetString("resource.BoldAsString8");
            appearance11.FontData.Name = resources.GetString("resource.Name8");
            appearance11.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints10")));
            appearance11.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString7");
            appearance11.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance11.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance11.ImageBackground = strings.Button;
            appearance11.ImageBackgroundDisabled = strings.Button_Disabled;
            this.btnClose.Appearance = appearance11;
            this.btnClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.btnClose, "btnClose");
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance12.FontData.BoldAsString = resources.GetString("resource.BoldAsString9");
            appearance12.FontData.Name = resources.GetString("resource.Name9");
            appearance12.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints11")));
            appearance12.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString8");
            appearance12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance12.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance12.ImageBackground = strings.Button_Hover;
            appearance12.ImageBackgroundDisabled = strings.Button_Disabled;
            this.btnClose.HotTrackAppearance = appearance12;
            this.btnClose.ImageList = this.imageList1;
            this.btnClose.Name = "btnClose";
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.FontData.BoldAsString = resources.GetString("resource.BoldAsString10");
            appearance13.FontData.Name = resources.GetString("resource.Name10");
            appearance13.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints12")));
            appearance13.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString9");
            appearance13.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance13.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance13.ImageBackground = strings.Button_Hover;
            appearance13.ImageBackgroundDisabled = strings.Button_Disabled;
            this.btnClose.PressedAppearance = appearance13;
            this.btnClose.ShowFocusRect = false;
            this.btnClose.ShowOutline = false;
            this.btnClose.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ultraGroupBox1
            // 
            appearance14.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.ultraGroupBox1.Appearance = appearance14;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.ultraGroupBox1.ContentPadding.Bottom = 2;
            this.ultraGroupBox1.ContentPadding.Top = 2;
            this.ultraGroupBox1.Controls.Add(this.ultraTree1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // ultraTree1
            // 
            resources.ApplyResources(this.ultraTree1, "ultraTree1");
            appearance15.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance15.ImageBackgroundAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraTree1.Appearance = appearance15;
            this.ultraTree1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraTree1.ExpansionIndicatorImageCollapsed = strings.TreeItem_collapsed;
            this.ultraTree1.ExpansionIndicatorImageExpanded = strings.TreeItem_expanded;
            this.ultraTree1.ExpansionIndicatorPadding = 10;
            this.ultraTree1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.NodeConnectorColor = System.Drawing.Color.FromArgb(0, 153, 255);
            this.ultraTree1.Scrollable = Infragistics.Win.UltraWinTree.Scrollbar.ShowIfNeeded;
            this.ultraTree1.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.ultraTree1.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
            // 
            // panelLabelHolder
            // 
            resources.ApplyResources(this.panelLabelHolder, "panelLabelHolder");
            this.panelLabelHolder.Controls.Add(this.lblUpgradeVolume);
            this.panelLabelHolder.Controls.Add(this.llOptions);
            this.panelLabelHolder.Controls.Add(this.llUpgradeToLatest);
            this.panelLabelHolder.Name = "panelLabelHolder";
            // 
            // btnUpgrade
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance16.FontData.BoldAsString = resources.GetString("resource.BoldAsString11");
            appearance16.FontData.Name = resources.GetString("resource.Name11");
            appearance16.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints13")));
            appearance16.ForeColor = System.Drawing.Color.White;
            appearance16.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance16.ImageBackground = strings.PrimaryButton_Large;
            appearance16.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnUpgrade.Appearance = appearance16;
            this.btnUpgrade.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            resources.ApplyResources(this.btnUpgrade, "btnUpgrade");
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance17.FontData.BoldAsString = resources.GetString("resource.BoldAsString12");
            appearance17.FontData.Name = resources.GetString("resource.Name12");
            appearance17.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints14")));
            appearance17.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance17.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance17.ImageBackground = strings.PrimaryButton_Hover_Large;
            appearance17.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnUpgrade.HotTrackAppearance = appearance17;
            this.btnUpgrade.ImageList = this.imageList1;
            this.btnUpgrade.Name = "btnUpgrade";
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance18.FontData.BoldAsString = resources.GetString("resource.BoldAsString13");
            appearance18.FontData.Name = resources.GetString("resource.Name13");
            appearance18.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints15")));
            appearance18.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance18.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance18.ImageBackground = strings.PrimaryButton_Hover_Large;
            appearance18.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnUpgrade.PressedAppearance = appearance18;
            this.btnUpgrade.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnUpgrade.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnUpgrade.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // AnalysisCompleteControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.panelLabelHolder);
            this.Controls.Add(this.ultraPictureBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.lblDescription);
            this.Name = "AnalysisCompleteControl";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.panelLabelHolder.ResumeLayout(false);
            this.panelLabelHolder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion //Infragistics Auto-Generated Code

        #region Utility/Helper Methods
        // method to populate the ultraTreeControl with the message nodes parsed in.
        private void PoplulateTree(TreeNodesCollection nodes, MessageNode node)
        {
            // Produces keys such as "key0", "key1" and so on. The counter is shared across the
            // recursion, so every node in the tree gets a distinct key.
            string key = "key" + treeKeyID;
            treeKeyID++;
            UltraTreeNode tempNode = nodes.Add(key, node.Message);

            
            // A message with a null child list becomes a leaf node.
            if (node.ChildrenMessages != null)
            {
                foreach (MessageNode child in node.ChildrenMessages)
                {
                    this.PoplulateTree(tempNode.Nodes, child);
                }
            }
        }
        #endregion // Utility/Helper Methods

        /// <summary>
        /// method to enable the next and the set options buttons
        /// </summary>
        private void EnableUpgradeOptions()
        {
            // Relies on BeginWork having filled the tree. An empty tree means the analysis found
            // nothing, so both actions are disabled.
            bool enable = false;
            // we want to make sure that if we got no results, we don't enable the controls.
            if (this.ultraTree1.Nodes.Count != 0)
            {
                enable = true;
            }
            else
            {
                // The lowercased source type string fills the placeholder in the localized
                // message.
                System.Windows.Forms.MessageBox.Show(string.Format(SR.GetString("VUUI_NothingToUpdate"), this.UpgradeHelper.SourceTypeString.ToLower()));
                enable = false;
            }

            this.btnUpgrade.Enabled = enable;
            this.llUpgradeToLatest.Enabled = enable;

        }


        private void llUpgradeToLatest_Click(object sender, EventArgs e)
        {
            // This is cleared before the prompt, so it stays false even if the user cancels.
            SourceChanger.Options.IsUserSpecifyingClr = false;

            DialogResult d = MessageBox.Show(SR.GetString("VUUI_UpgradeToLatestMessage"),
                SR.GetString("VUUI_UpgradeToLatestCaption"), MessageBoxButtons.OKCancel);

            // if we selected ok, get the latest version...
            if (d == System.Windows.Forms.DialogResult.OK)
            {
                // Copies back the CLR and volume that BeginWork stored in the non-custom path, and
                // turns custom upgrade mode off.
                SourceChanger.Options.CurrentClr = this.UpgradeHelper.CurrentClr;
                SourceChanger.Options.UserSpecifiedProductVersion =
                    this.UpgradeHelper.LatestVolume.ToString();
                SourceChanger.Options.CustomUpgrade = false;
                this.llUpgradeToLatest.Visible = false;
                this.btnUpgrade.Appearance.Image = null;
                this.btnUpgrade.Text = SR.GetString("VUUI_ProceedUpgrade");
                this.llOptions.Text = SR.GetString("VUUI_UpgradeOptions");
                // Clearing the paths means BeginWork's checks on UserSpecifiedAssemblyPaths see
                // zero on the next pass.
                SourceChanger.Options.UserSpecifiedAssemblyPaths.Clear();
                
                // re-run the analyze....
                SourceChanger.Options.GetAvailableProducts();
                // Refreshes the available products and then steps back one state so the analysis
                // runs with the new settings.
                this.UpgradeHelper.GoToPreviousState();
                
            }
        }

    }
}
