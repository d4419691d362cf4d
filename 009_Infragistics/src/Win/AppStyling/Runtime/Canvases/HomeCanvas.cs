using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The start page: the steps of getting started, buttons that create or open a style library
	/// through the dialog, and the recent style libraries, each a button that opens it.
	/// </summary>
	public class HomeCanvas : CanvasBase
	{
		private UltraLabel lblGettingStarted;
		private UltraLabel lblSteps;
		private UltraButton btnCreateLibrary;
		private UltraButton btnOpenLibrary;
		private UltraLabel lblOpenRecent;
		private FlowLayoutPanel pnlRecentFiles;

		private AppStylistDialog dialog;
		private AppStylistOptions options;

		/// <summary>
		/// The start page of the dialog given, listing the recent style libraries of its options.
		/// </summary>
		internal HomeCanvas( AppStylistDialog dialog, AppStylistOptions options )
		{
			this.dialog = dialog;
			this.options = options;
			this.InitializeComponent();

			this.Text = SR.GetString( "Canvases_Home_Title" );
			this.lblGettingStarted.Text = SR.GetString( "Canvases_Home_GettingStarted_Caption" );
			this.lblSteps.Text = string.Join( Environment.NewLine, new string[] {
				SR.GetString( "Canvases_Home_StepOne" ), SR.GetString( "Canvases_Home_StepTwo" ),
				SR.GetString( "Canvases_Home_StepThree" ), SR.GetString( "Canvases_Home_StepFour" ) } );
			this.btnCreateLibrary.Text = SR.GetString( "Canvases_Home_CreateLibrary_Caption" );
			this.btnOpenLibrary.Text = SR.GetString( "Canvases_Home_OpenLibrary_Caption" );
			this.lblOpenRecent.Text = SR.GetString( "Canvases_Home_OpenRecent_Caption" );
		}

		/// <summary>
		/// Shows a button for each of the options' recent style libraries.
		/// </summary>
		public void UpdateRecentFilesList()
		{
			this.pnlRecentFiles.Controls.Clear();

			if ( this.options == null )
				return;

			foreach ( string file in this.options.RecentFiles )
			{
				UltraButton button = new UltraButton();
				button.Text = System.IO.Path.GetFileName( file );
				button.Tag = file;
				button.Size = new Size( 300, 24 );
				button.Click += new EventHandler( this.btnRecentFile_Click );
				this.pnlRecentFiles.Controls.Add( button );
			}
		}

		private void btnCreateLibrary_Click( object sender, EventArgs e )
		{
			if ( this.dialog != null )
				this.dialog.NewStyleLibrary();
		}

		private void btnOpenLibrary_Click( object sender, EventArgs e )
		{
			if ( this.dialog != null )
				this.dialog.OpenStyleLibrary();
		}

		private void btnRecentFile_Click( object sender, EventArgs e )
		{
			if ( this.dialog != null )
				this.dialog.OpenStyleLibrary( (string)( (Control)sender ).Tag );
		}

		private void InitializeComponent()
		{
			this.lblGettingStarted = new UltraLabel();
			this.lblSteps = new UltraLabel();
			this.btnCreateLibrary = new UltraButton();
			this.btnOpenLibrary = new UltraButton();
			this.lblOpenRecent = new UltraLabel();
			this.pnlRecentFiles = new FlowLayoutPanel();
			this.SuspendLayout();
			this.lblGettingStarted.Font = new Font( "Microsoft Sans Serif", 14F, FontStyle.Bold );
			this.lblGettingStarted.Location = new Point( 20, 20 );
			this.lblGettingStarted.Size = new Size( 500, 30 );
			this.lblSteps.Location = new Point( 20, 56 );
			this.lblSteps.Size = new Size( 500, 80 );
			this.btnCreateLibrary.Location = new Point( 20, 146 );
			this.btnCreateLibrary.Size = new Size( 240, 26 );
			this.btnCreateLibrary.Click += new EventHandler( this.btnCreateLibrary_Click );
			this.btnOpenLibrary.Location = new Point( 280, 146 );
			this.btnOpenLibrary.Size = new Size( 240, 26 );
			this.btnOpenLibrary.Click += new EventHandler( this.btnOpenLibrary_Click );
			this.lblOpenRecent.Location = new Point( 20, 186 );
			this.lblOpenRecent.Size = new Size( 500, 20 );
			this.pnlRecentFiles.FlowDirection = FlowDirection.TopDown;
			this.pnlRecentFiles.Location = new Point( 20, 210 );
			this.pnlRecentFiles.Size = new Size( 500, 220 );
			this.pnlMain.Controls.Add( this.lblGettingStarted );
			this.pnlMain.Controls.Add( this.lblSteps );
			this.pnlMain.Controls.Add( this.btnCreateLibrary );
			this.pnlMain.Controls.Add( this.btnOpenLibrary );
			this.pnlMain.Controls.Add( this.lblOpenRecent );
			this.pnlMain.Controls.Add( this.pnlRecentFiles );
			this.Name = "HomeCanvas";
			this.ResumeLayout( false );
		}
	}
}
