using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The messages canvas's content: the sample message box (header, text and footer) shown with
	/// the styled message box manager, and the sample desktop alert, shown and hidden on request.
	/// </summary>
	[ToolboxItem( false )]
	public class MessagesCanvasUC : UserControl
	{
		private UltraMessageBoxManager ultraMessageBoxManager1;
		private UltraDesktopAlert ultraDesktopAlert1;
		private UltraDesktopAlertWindowInfo alertWindow;
		private UltraLabel lblMessageHeader;
		private UltraLabel lblMessageText;
		private UltraLabel lblMessageFooter;

		public MessagesCanvasUC( IContainer container )
		{
			this.ultraMessageBoxManager1 = new UltraMessageBoxManager( container );
			this.ultraDesktopAlert1 = new UltraDesktopAlert( container );

			// The sample message as the message box shows it.
			this.lblMessageHeader = new UltraLabel();
			this.lblMessageHeader.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold );
			this.lblMessageHeader.Location = new Point( 20, 20 );
			this.lblMessageHeader.Size = new Size( 400, 24 );
			this.lblMessageHeader.Text = SR.GetString( "Canvases_Messages_MessageInfo_Header" );
			this.lblMessageText = new UltraLabel();
			this.lblMessageText.Location = new Point( 20, 50 );
			this.lblMessageText.Size = new Size( 400, 40 );
			this.lblMessageText.Text = SR.GetString( "Canvases_Messages_MessageInfo_Text" );
			this.lblMessageFooter = new UltraLabel();
			this.lblMessageFooter.Location = new Point( 20, 96 );
			this.lblMessageFooter.Size = new Size( 400, 20 );
			this.lblMessageFooter.Text = SR.GetString( "Canvases_Messages_MessageInfo_Footer" );
			this.Controls.Add( this.lblMessageHeader );
			this.Controls.Add( this.lblMessageText );
			this.Controls.Add( this.lblMessageFooter );
		}

		/// <summary>
		/// Shows the sample message in the message box.
		/// </summary>
		public DialogResult ShowMessageBox()
		{
			UltraMessageBoxInfo info = new UltraMessageBoxInfo();
			info.Header = this.lblMessageHeader.Text;
			info.Text = this.lblMessageText.Text;
			info.Footer = this.lblMessageFooter.Text;
			info.Caption = SR.GetString( "Canvases_Messages_Title" );
			info.Buttons = MessageBoxButtons.OK;
			info.Icon = MessageBoxIcon.Information;
			return this.ultraMessageBoxManager1.ShowMessageBox( info );
		}

		/// <summary>
		/// Shows the sample desktop alert unless it is up.
		/// </summary>
		public void ShowDesktopAlert()
		{
			if ( this.alertWindow != null )
				return;

			this.alertWindow = this.ultraDesktopAlert1.Show( SR.GetString( "Canvases_Misc_DesktopAlert_Caption" ), SR.GetString( "Canvases_Misc_DesktopAlert_Text" ) );
			this.ultraDesktopAlert1.DesktopAlertClosed += new DesktopAlertClosedEventHandler( this.OnDesktopAlertClosed );
		}

		/// <summary>
		/// Closes the sample desktop alert if it is up.
		/// </summary>
		public void HideDesktopAlert()
		{
			if ( this.alertWindow != null )
				this.alertWindow.Close();
		}

		private void OnDesktopAlertClosed( object sender, DesktopAlertClosedEventArgs e )
		{
			this.ultraDesktopAlert1.DesktopAlertClosed -= new DesktopAlertClosedEventHandler( this.OnDesktopAlertClosed );
			this.alertWindow = null;
		}
	}
}
