using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Asks, when a new style set is created, whether to turn the operating system's themes off for
	/// it (Yes) or leave them on (No), and whether to remember the answer.
	/// </summary>
	internal class UseThemesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblFirstComment;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblSecondComment;
		internal System.Windows.Forms.CheckBox chkRemember;
		internal System.Windows.Forms.Button btnYes;
		internal System.Windows.Forms.Button btnNo;

		/// <summary>
		/// The texts are set after InitializeComponent, which creates the controls.
		/// </summary>
		public UseThemesDialog()
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "UseThemesDialog_Title" );
			this.lblHeader.Text = SR.GetString( "UseThemesDialog_Header_Caption" );
			this.lblFirstComment.Text = SR.GetString( "UseThemesDialog_FirstComment" );
			this.lblNote.Text = SR.GetString( "UseThemesDialog_Note_Caption" );
			this.lblSecondComment.Text = SR.GetString( "UseThemesDialog_SecondComment" );
			this.chkRemember.Text = SR.GetString( "UseThemesDialog_Remember_Checkbox_Caption" );
			this.btnYes.Text = SR.GetString( "UseThemesDialog_Yes_Button_Caption" );
			this.btnNo.Text = SR.GetString( "UseThemesDialog_No_Button_Caption" );
		}

		/// <summary>
		/// Whether the answer is to be used for later style sets without asking.
		/// </summary>
		public bool RememberChoice
		{
			// Can still be read after ShowDialog returns, as long as the form has not been
			// disposed.
			get { return this.chkRemember.Checked; }
		}

		/// <summary>
		/// Yes is the accept button and No the cancel button, so Enter answers Yes and Escape
		/// answers No.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblFirstComment = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblSecondComment = new System.Windows.Forms.Label();
			this.chkRemember = new System.Windows.Forms.CheckBox();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Location = new System.Drawing.Point(12, 9);
			this.lblHeader.Size = new System.Drawing.Size(380, 22);
			this.lblFirstComment.Location = new System.Drawing.Point(12, 36);
			this.lblFirstComment.Size = new System.Drawing.Size(380, 36);
			this.lblNote.Location = new System.Drawing.Point(12, 78);
			this.lblNote.Size = new System.Drawing.Size(50, 20);
			this.lblSecondComment.Location = new System.Drawing.Point(64, 78);
			this.lblSecondComment.Size = new System.Drawing.Size(328, 36);
			this.chkRemember.Location = new System.Drawing.Point(12, 120);
			this.chkRemember.Size = new System.Drawing.Size(380, 22);
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(236, 152);
			this.btnYes.Size = new System.Drawing.Size(75, 23);
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(317, 152);
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(404, 187);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.lblFirstComment);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblSecondComment);
			this.Controls.Add(this.chkRemember);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UseThemesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
