using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Control that gets displayed when the analysis failed: it shows the log of the analysis
    /// and lets the user analyze again or close the wizard.
    /// </summary>
    public class AnalyzeErrorControl : UpgradeUtilityUserControlBase
    {
        private UltraLabel lblHeader;
        private UltraLabel lblDescription;
        private TextBox txtLog;
        private UltraButton btnAnalyzeAgain;
        private UltraButton btnClose;

        public AnalyzeErrorControl()
        {
            InitializeComponent();
            this.lblHeader.Text = SR.GetString("VUUI_ErrorControlHeader");
            this.btnAnalyzeAgain.Text = SR.GetString("VUUI_AnalyzeAgain");
            this.btnClose.Text = SR.GetString("VUUI_Close");
        }

        public override void BeginWork()
        {
            base.BeginWork();
            // The log is read when work begins rather than in the constructor, so it reflects the
            // latest analysis.
            this.txtLog.Text = this.UpgradeHelper.GetLogContents();
        }

        protected override void UpdateHeader(string typeString)
        {
            base.UpdateHeader(typeString);
            // typeString fills the resource string's placeholder.
            this.lblDescription.Text = string.Format(SR.GetString("VUUI_ErrorControlDescription"), typeString);
        }

        private void btnAnalyzeAgain_Click(object sender, EventArgs e)
        {
            // Going back from AnalyzeFail runs the analysis again.
            this.UpgradeHelper.GoToPreviousState();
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
            this.lblHeader = new UltraLabel();
            this.lblDescription = new UltraLabel();
            this.txtLog = new TextBox();
            this.btnAnalyzeAgain = new UltraButton();
            this.btnClose = new UltraButton();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            appearance1.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance1.FontData.SizeInPoints = 14F;
            appearance1.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblHeader.Appearance = appearance1;
            this.lblHeader.Location = new Point(20, 15);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(600, 30);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(20, 55);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(600, 40);
            // 
            // txtLog
            // 
            this.txtLog.Location = new Point(20, 100);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.Size = new Size(600, 200);
            // 
            // btnAnalyzeAgain
            // 
            this.btnAnalyzeAgain.Location = new Point(360, 320);
            this.btnAnalyzeAgain.Name = "btnAnalyzeAgain";
            this.btnAnalyzeAgain.Size = new Size(140, 30);
            this.btnAnalyzeAgain.Click += new EventHandler(this.btnAnalyzeAgain_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(510, 320);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(110, 30);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // AnalyzeErrorControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAnalyzeAgain);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblHeader);
            this.Name = "AnalyzeErrorControl";
            this.ResumeLayout(false);
        }
    }
}
