using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The dialog the AppStylist shows when its licence cannot be validated: the licence exception's
	/// message, whom to contact for a licence, and an OK button that closes it.
	/// </summary>
	internal class LicenseError : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.GroupBox grpContact;
		private System.Windows.Forms.Label lblContact;
		private System.Windows.Forms.Button btnOK;

		public LicenseError( Exception exception )
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "LicenseErrorDialog_Error_Caption" );
			this.lblError.Text = exception != null ? exception.Message : string.Empty;
			this.grpContact.Text = SR.GetString( "LicenseErrorDialog_Contact_Caption" );
			this.lblContact.Text = SR.GetString( "LicenseErrorDialog_Contact" );
			this.btnOK.Text = SR.GetString( "LicenseErrorDialog_OK" );
		}

		/// <summary>
		/// The text showing the licence exception's message.
		/// </summary>
		internal string ErrorText
		{
			get { return this.lblError.Text; }
		}

		private void InitializeComponent()
		{
			this.lblError = new System.Windows.Forms.Label();
			this.grpContact = new System.Windows.Forms.GroupBox();
			this.lblContact = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpContact.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(12, 12);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(400, 80);
			// 
			// grpContact
			// 
			this.grpContact.Controls.Add(this.lblContact);
			this.grpContact.Location = new System.Drawing.Point(12, 100);
			this.grpContact.Name = "grpContact";
			this.grpContact.Size = new System.Drawing.Size(400, 70);
			// 
			// lblContact
			// 
			this.lblContact.Location = new System.Drawing.Point(8, 20);
			this.lblContact.Name = "lblContact";
			this.lblContact.Size = new System.Drawing.Size(384, 44);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(337, 182);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// LicenseError
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(424, 217);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.grpContact);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseError";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.grpContact.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
