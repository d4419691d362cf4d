using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Control that gets displayed when an upgrade failed: it points to the upgrade log and
    /// closes the wizard.
    /// </summary>
    public class FailureControl : UpgradeUtilityUserControlBase
    {
        private UltraLabel lblDescription;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel llUpgradeLog;
        private UltraButton btnClose;

        public FailureControl()
        {
            InitializeComponent();
            this.llUpgradeLog.Text = SR.GetString("VUUI_UpgradeLogFailure");
            this.btnClose.Text = SR.GetString("VUUI_Close");
        }

        protected override void UpdateHeader(string typeString)
        {
            base.UpdateHeader(typeString);
            // typeString fills the resource string's placeholder.
            this.lblDescription.Text = string.Format(SR.GetString("VUUI_FailureDescription"), typeString);
        }

        private void llUpgradeLog_Click(object sender, EventArgs e)
        {
            // Opens the log file with the program the shell associates with it.
            System.Diagnostics.Process.Start(base.UpgradeHelper.LogFilePath);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The source changer options are cleared before the parent is disposed, which closes
            // the wizard.
            VersionUtilitySupport.Core.SourceChanger.Options = null;
            this.Parent.Dispose();
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblDescription = new UltraLabel();
            this.llUpgradeLog = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.btnClose = new UltraButton();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblDescription.Appearance = appearance1;
            this.lblDescription.Location = new Point(20, 15);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(600, 60);
            // 
            // llUpgradeLog
            // 
            appearance2.Cursor = Cursors.Hand;
            appearance2.ForeColor = Color.FromArgb(0, 153, 255);
            this.llUpgradeLog.Appearance = appearance2;
            this.llUpgradeLog.Location = new Point(20, 85);
            this.llUpgradeLog.Name = "llUpgradeLog";
            this.llUpgradeLog.Size = new Size(300, 20);
            this.llUpgradeLog.TabStop = true;
            this.llUpgradeLog.Click += new EventHandler(this.llUpgradeLog_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(510, 320);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(110, 30);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FailureControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.llUpgradeLog);
            this.Controls.Add(this.lblDescription);
            this.Name = "FailureControl";
            this.ResumeLayout(false);
        }
    }
}
