using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The window the AppStylist shows on its own thread while the dialog starts: the program's name
	/// and the status the dialog reports, until the dialog says its initialization is complete.
	/// </summary>
	internal class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblStatus;

		public SplashScreen()
		{
			this.InitializeComponent();

			this.lblStatus.Text = SR.GetString( "Application_Initialize_Status" );

			AppStylistDialog.InitializationStatusChanged += new InitializationStatusChangedEventHandler( this.OnDialogStatusChanged );
			AppStylistDialog.InitializationComplete += new EventHandler( this.OnDialogInitializationComplete );
		}

		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );

			// The dialog's constructor waits for this before it goes on.
			AppStylistDialog.SplashLoadedEvent.Set();
		}

		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			AppStylistDialog.InitializationStatusChanged -= new InitializationStatusChangedEventHandler( this.OnDialogStatusChanged );
			AppStylistDialog.InitializationComplete -= new EventHandler( this.OnDialogInitializationComplete );

			base.OnFormClosed( e );
		}

		// The dialog raises its events on its own thread; the splash screen's controls belong to this one.
		private void OnDialogStatusChanged( object sender, InitializationStatusChangedEventArgs e )
		{
			if ( this.IsHandleCreated )
				this.BeginInvoke( (MethodInvoker)delegate { this.lblStatus.Text = e.Status; } );
		}

		private void OnDialogInitializationComplete( object sender, EventArgs e )
		{
			if ( this.IsHandleCreated )
				this.BeginInvoke( (MethodInvoker)delegate { this.Close(); } );
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(20, 40);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 40);
			this.lblTitle.Text = "AppStylist";
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(20, 140);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(360, 20);
			// 
			// SplashScreen
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(400, 180);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
