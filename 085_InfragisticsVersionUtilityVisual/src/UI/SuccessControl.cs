/*
 * Shows the final screen after a successful upgrade: a header, a description, a link to the
 * upgrade log, a link to breaking-change notes and a Done button, with every visible text taken
 * from SR. The UpdateHeader override receives the source type text, fills in the description and
 * may show a notice based on the static SourceChanger.Options. Each of the three click handlers
 * sets that shared Options to null, so UpdateHeader has to run before any of them.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.VersionUtilitySupport.Core.File.Types;
using Infragistics.VersionUtilitySupport.Core.File;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.VersionUtilitySupport.Core;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Control that gets displayed when an upgrade was successful.
    /// </summary>
    public class SuccessControl : UpgradeUtilityUserControlBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SuccessControl()
        {
            InitializeComponent();

            // The designer only lays the controls out; their texts are filled in here, after
            // InitializeComponent has created them.
            this.lblHeader.Text = SR.GetString("VUUI_UpgradeSuccessful");
            this.llUpgradeLog.Text = SR.GetString("VUUI_UpgradeLogSuccessful");
            this.llBreakingAPIChanges.Text = SR.GetString("VUUI_BreakingChanges");
            this.btnDone.Text = SR.GetString("VUUI_Done");
        }

        /// <summary>
        /// Called so we can update the description.
        /// </summary>
        /// <param name="typeString"></param>
        protected override void UpdateHeader(string typeString)
        {
            base.UpdateHeader(typeString);

            // The resource is used as a format string with typeString in its {0} slot. Unlike SR's
            // own args overloads, which catch formatting errors, string.Format here throws if the
            // resource text is malformed.
            this.lblDescription.Text = string.Format(SR.GetString("VUUI_SuccessfulUpgrade"), typeString);

            // This reads the shared static Options, which must still be set at this point because
            // the click handlers below clear it.
            if (VersionUtilitySupport.Core.SourceChanger.Options.UpgradedToSL5)
                MessageBox.Show(SR.GetString("VUUI_Silverlight5Change"), SR.GetString("VUUI_Silverlight5ChangeTitle"));
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            VersionUtilitySupport.Core.SourceChanger.Options = null;

            // Disposing the parent, not just this control, also disposes this control and every
            // other child of that container.
            this.Parent.Dispose();
        }

        private void llUpgradeLog_Click(object sender, EventArgs e)
        {
            VersionUtilitySupport.Core.SourceChanger.Options = null;

            // The log path comes from the helper's file logger and is opened with whatever program
            // the shell associates with the file.
            System.Diagnostics.Process.Start(base.UpgradeHelper.LogFilePath);
        }

        private void llBreakingAPIChanges_Click(object sender, EventArgs e)
        {
            VersionUtilitySupport.Core.SourceChanger.Options = null;

            // The target to open is itself a resource string, so changing where this link goes is
            // a resource edit, not a code edit.
            System.Diagnostics.Process.Start(SR.GetString("VUUI_BreakingChangesLink"));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so unless other code sets it,
            // only the base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuccessControl));
            Infragistics.Win.Appearance resource = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance resource6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.pbBullet2 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.pbBullet1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.btnDone = new Infragistics.Win.Misc.UltraButton();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.lblHeader = new Infragistics.Win.Misc.UltraLabel();
            this.pbError = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.llUpgradeLog = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.llBreakingAPIChanges = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();

            this.SuspendLayout();
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = Color.Empty;
            this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.ScaleImage = Infragistics.Win.ScaleImage.OnlyWhenNeeded;
            // 
            // pbBullet2
            // 
            this.pbBullet2.BorderShadowColor = Color.Empty;
            this.pbBullet2.Image = ((object)(resources.GetObject("pbBullet2.Image")));
            resources.ApplyResources(this.pbBullet2, "pbBullet2");
            this.pbBullet2.Name = "pbBullet2";
            // 
            // pbBullet1
            // 
            this.pbBullet1.BorderShadowColor = Color.Empty;
            this.pbBullet1.Image = ((object)(resources.GetObject("pbBullet1.Image")));
            resources.ApplyResources(this.pbBullet1, "pbBullet1");
            this.pbBullet1.Name = "pbBullet1";
            // 
            // btnDone
            // 
            resource.BackColor = Color.Transparent;
            resource.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            resource.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            resource.FontData.Name = resources.GetString("resource.Name");
            resource.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints");
            resource.ForeColor = Color.FromArgb(51, 51, 51);
            resource.ForeColorDisabled = Color.FromArgb(187, 187, 187);
            resource.ImageBackground = strings.Button;
            resource.ImageBackgroundDisabled = strings.Button_Disabled;
            resource.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnDone.Appearance = resource;
            this.btnDone.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.btnDone, "btnDone");
            resource1.BackColor = Color.Transparent;
            resource1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            resource1.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            resource1.FontData.Name = resources.GetString("resource.Name1");
            resource1.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints1");
            resource1.ForeColor = Color.FromArgb(51, 51, 51);
            resource1.ForeColorDisabled = Color.FromArgb(187, 187, 187);
            resource1.ImageBackground = strings.Button_Hover;
            resource1.ImageBackgroundDisabled = strings.Button_Disabled;
            resource1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnDone.HotTrackAppearance = resource1;
            this.btnDone.Name = "btnDone";
            resource2.BackColor = Color.Transparent;
            resource2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            resource2.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            resource2.FontData.Name = resources.GetString("resource.Name2");
            resource2.ForeColor = Color.FromArgb(51, 51, 51);
            resource2.ForeColorDisabled = Color.FromArgb(187, 187, 187);
            resource2.ImageBackground = strings.Button_Hover;
            resource2.ImageBackgroundDisabled = strings.Button_Disabled;
            resource2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnDone.PressedAppearance = resource2;
            this.btnDone.ShowFocusRect = false;
            this.btnDone.ShowOutline = false;
            this.btnDone.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnDone.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnDone.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblDescription
            // 
            appearance.FontData.Name = resources.GetString("resource.Name3");
            appearance.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints2");
            appearance.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblDescription.Appearance = appearance;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblHeader
            // 
            resource3.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            resource3.FontData.Name = resources.GetString("resource.Name4");
            resource3.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints3");
            resource3.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblHeader.Appearance = resource3;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // pbError
            // 
            this.pbError.BorderShadowColor = Color.Empty;
            this.pbError.Image = ((object)(resources.GetObject("pbError.Image")));
            resources.ApplyResources(this.pbError, "pbError");
            this.pbError.Name = "pbError";
            // 
            // llUpgradeLog
            // 
            resource4.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            resource4.ForeColor = Color.FromArgb(0, 190, 245);
            this.llUpgradeLog.ActiveLinkAppearance = resource4;
            appearance1.Cursor = Cursors.Hand;
            appearance1.FontData.Name = resources.GetString("resource.Name5");
            appearance1.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints4");
            appearance1.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString1");
            appearance1.ForeColor = Color.FromArgb(0, 153, 255);
            this.llUpgradeLog.Appearance = appearance1;
            resource5.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString2");
            resource5.ForeColor = Color.FromArgb(115, 198, 240);
            this.llUpgradeLog.HotTrackLinkAppearance = resource5;
            resources.ApplyResources(this.llUpgradeLog, "llUpgradeLog");
            this.llUpgradeLog.Name = "llUpgradeLog";
            this.llUpgradeLog.TabStop = true;
            this.llUpgradeLog.Click += new System.EventHandler(this.llUpgradeLog_Click);
            // 
            // llBreakingAPIChanges
            // 
            resource6.FontData.BoldAsString = resources.GetString("resource.BoldAsString4");
            resource6.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString3");
            resource6.ForeColor = Color.FromArgb(0, 153, 255);
            this.llBreakingAPIChanges.ActiveLinkAppearance = resource6;
            appearance2.Cursor = Cursors.Hand;
            appearance2.FontData.Name = resources.GetString("resource.Name6");
            appearance2.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints5");
            appearance2.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString4");
            appearance2.ForeColor = Color.FromArgb(0, 153, 255);
            this.llBreakingAPIChanges.Appearance = appearance2;
            appearance3.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString5");
            appearance3.ForeColor = Color.FromArgb(115, 198, 240);
            this.llBreakingAPIChanges.HotTrackLinkAppearance = appearance3;
            resources.ApplyResources(this.llBreakingAPIChanges, "llBreakingAPIChanges");
            this.llBreakingAPIChanges.Name = "llBreakingAPIChanges";
            this.llBreakingAPIChanges.TabStop = true;
            this.llBreakingAPIChanges.Click += new System.EventHandler(this.llBreakingAPIChanges_Click);
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;

            this.Controls.Add(this.ultraPictureBox1);
            this.Controls.Add(this.llBreakingAPIChanges);
            this.Controls.Add(this.llUpgradeLog);
            this.Controls.Add(this.pbBullet2);
            this.Controls.Add(this.pbBullet1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pbError);
            this.Name = "SuccessControl";

            this.ResumeLayout(false);

        }
        #endregion

        private UltraPictureBox pbBullet2;
        private UltraPictureBox pbBullet1;
        private UltraButton btnDone;
        private UltraLabel lblDescription;
        private UltraLabel lblHeader;
        private UltraPictureBox pbError;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel llUpgradeLog;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel llBreakingAPIChanges;
        private UltraPictureBox ultraPictureBox1;
    }
}
