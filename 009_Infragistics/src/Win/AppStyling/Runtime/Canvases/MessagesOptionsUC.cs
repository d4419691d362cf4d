using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The messages canvas's options: buttons that show its sample message box and desktop alert.
	/// </summary>
	[ToolboxItem( false )]
	public class MessagesOptionsUC : UserControl
	{
		private UltraButton btnShowMessageBox;
		private UltraButton btnShowDesktopAlert;

		public MessagesOptionsUC()
		{
			this.btnShowMessageBox = new UltraButton();
			this.btnShowMessageBox.Location = new Point( 8, 8 );
			this.btnShowMessageBox.Size = new Size( 180, 24 );
			this.btnShowMessageBox.Text = SR.GetString( "Canvases_Messages_Title" );
			this.btnShowMessageBox.Click += new EventHandler( this.btnShowMessageBox_Click );
			this.btnShowDesktopAlert = new UltraButton();
			this.btnShowDesktopAlert.Location = new Point( 8, 40 );
			this.btnShowDesktopAlert.Size = new Size( 180, 24 );
			this.btnShowDesktopAlert.Text = SR.GetString( "Canvases_Misc_ShowDesktopAlert" );
			this.btnShowDesktopAlert.Click += new EventHandler( this.btnShowDesktopAlert_Click );
			this.Controls.Add( this.btnShowMessageBox );
			this.Controls.Add( this.btnShowDesktopAlert );
			this.Size = new Size( 200, 72 );
		}

		/// <summary>
		/// The canvas content the buttons act on.
		/// </summary>
		public MessagesCanvasUC MessagesCanvasUC { get; set; }

		private void btnShowMessageBox_Click( object sender, EventArgs e )
		{
			if ( this.MessagesCanvasUC != null )
				this.MessagesCanvasUC.ShowMessageBox();
		}

		private void btnShowDesktopAlert_Click( object sender, EventArgs e )
		{
			if ( this.MessagesCanvasUC != null )
				this.MessagesCanvasUC.ShowDesktopAlert();
		}
	}
}
