using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The standard Windows Forms controls (button, check box, combo box, group box, radio button,
	/// text box) as the canvas's inbox control styler styles them.
	/// </summary>
	public class InboxControlCanvas : CanvasBase
	{
		private GroupBox grpInbox;
		private Button btnInbox;
		private CheckBox chkInbox;
		private ComboBox cboInbox;
		private RadioButton optInbox;
		private TextBox txtInbox;

		public InboxControlCanvas()
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "Canvases_InboxControls_Title" );
			this.grpInbox.Text = SR.GetString( "Canvases_Inbox_GroupBox" );
			this.btnInbox.Text = SR.GetString( "Canvases_Inbox_Button" );
			this.chkInbox.Text = SR.GetString( "Canvases_Inbox_CheckBox" );
			this.cboInbox.Items.Add( SR.GetString( "Canvases_Inbox_ComboBox" ) );
			this.cboInbox.SelectedIndex = 0;
			this.optInbox.Text = SR.GetString( "Canvases_Inbox_RadioButton" );
			this.txtInbox.Text = SR.GetString( "Canvases_Inbox_TextBox" );
		}

		private void InitializeComponent()
		{
			this.grpInbox = new GroupBox();
			this.btnInbox = new Button();
			this.chkInbox = new CheckBox();
			this.cboInbox = new ComboBox();
			this.optInbox = new RadioButton();
			this.txtInbox = new TextBox();
			this.SuspendLayout();
			this.grpInbox.Location = new Point( 20, 20 );
			this.grpInbox.Size = new Size( 300, 200 );
			this.btnInbox.Location = new Point( 16, 24 );
			this.btnInbox.Size = new Size( 120, 24 );
			this.chkInbox.Location = new Point( 16, 56 );
			this.chkInbox.Size = new Size( 200, 22 );
			this.optInbox.Location = new Point( 16, 84 );
			this.optInbox.Size = new Size( 200, 22 );
			this.cboInbox.Location = new Point( 16, 114 );
			this.cboInbox.Size = new Size( 200, 21 );
			this.txtInbox.Location = new Point( 16, 146 );
			this.txtInbox.Size = new Size( 200, 20 );
			this.grpInbox.Controls.AddRange( new Control[] { this.btnInbox, this.chkInbox, this.optInbox, this.cboInbox, this.txtInbox } );
			this.pnlMain.Controls.Add( this.grpInbox );
			this.Name = "InboxControlCanvas";
			this.ResumeLayout( false );
		}
	}
}
