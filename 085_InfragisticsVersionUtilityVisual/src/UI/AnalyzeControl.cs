using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Control that gets displayed while the source is analyzed. The analysis runs in the
    /// background; when it ends the helper moves on to the analysis result, or back to the
    /// error page when it failed.
    /// </summary>
    public class AnalyzeControl : UpgradeUtilityUserControlBase
    {
        private BackgroundWorker worker;
        private UltraLabel lblHeader;
        private UltraLabel lblDescription;

        public AnalyzeControl()
        {
            InitializeComponent();
            this.lblHeader.Text = SR.GetString(this.HeaderResourceName);
        }

        /// <summary>
        /// The names of the header and description strings; the description takes the source type as {0}.
        /// </summary>
        protected virtual string HeaderResourceName { get { return "VUUI_Analyze"; } }

        protected virtual string DescriptionResourceName { get { return "VUUI_AnalyzeDescription"; } }

        /// <summary>
        /// The step's work, run on the background thread; true when it succeeded.
        /// </summary>
        protected virtual bool Run(UpgradeHelper helper)
        {
            return helper.Analyze();
        }

        /// <summary>
        /// Starts the analysis of the helper's source path.
        /// </summary>
        public override void BeginWork()
        {
            base.BeginWork();
            this.worker.RunWorkerAsync(this.UpgradeHelper);
        }

        protected override void UpdateHeader(string typeString)
        {
            base.UpdateHeader(typeString);
            this.lblDescription.Text = string.Format(SR.GetString(this.DescriptionResourceName), typeString);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = this.Run((UpgradeHelper)e.Argument);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Going back from Analyzing leads to AnalyzeFail, from Upgrading to UpgradeFail.
            if (e.Error == null && (bool)e.Result)
                this.UpgradeHelper.GoToNextState();
            else
                this.UpgradeHelper.GoToPreviousState();
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.worker = new BackgroundWorker();
            this.lblHeader = new UltraLabel();
            this.lblDescription = new UltraLabel();
            this.SuspendLayout();
            // 
            // worker
            // 
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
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
            appearance2.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblDescription.Appearance = appearance2;
            this.lblDescription.Location = new Point(20, 55);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(600, 40);
            // 
            // AnalyzeControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblHeader);
            this.Name = "AnalyzeControl";
            this.ResumeLayout(false);
        }
    }
}
