using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The AppStylist's Help/About box: its version, and the licence it runs under (the licence key,
	/// licensed or trial).
	/// </summary>
	internal class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLicensee;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnOK;

		public AboutDialog( UltraLicense license )
		{
			this.InitializeComponent();

			bool licensed = license != null && !string.IsNullOrEmpty( license.LicenseKey );

			this.Text = SR.GetString( "HelpMenu_About" ).Replace( "&", string.Empty ).TrimEnd( '.' );
			this.lblVersion.Text = SR.GetString( "AboutDialog_Version_Caption" ) + " " + typeof( AboutDialog ).Assembly.GetName().Version;
			this.lblLicensee.Text = licensed
				? SR.GetString( "AboutDialog_Licensee_Caption" ) + " " + license.LicenseKey
				: SR.GetString( "AboutDialog_Licensee_Caption_Unlicensed" );
			this.lblStatus.Text = SR.GetString( "AboutDialog_Status_Caption" ) + " " +
				SR.GetString( licensed ? "AboutDialog_Status_Licensed" : "AboutDialog_Status_Trial" );
			this.btnOK.Text = SR.GetString( "LicenseErrorDialog_OK" );
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblLicensee = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Size = new System.Drawing.Size(360, 28);
			this.lblTitle.Text = "AppStylist";
			this.lblVersion.Location = new System.Drawing.Point(12, 50);
			this.lblVersion.Size = new System.Drawing.Size(360, 20);
			this.lblLicensee.Location = new System.Drawing.Point(12, 74);
			this.lblLicensee.Size = new System.Drawing.Size(360, 20);
			this.lblStatus.Location = new System.Drawing.Point(12, 98);
			this.lblStatus.Size = new System.Drawing.Size(360, 20);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(297, 130);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(384, 165);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblLicensee);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
