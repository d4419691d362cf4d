using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// The custom property page of a control at design time: an <see cref="UltraObjectPropertiesPage"/>
	/// over the control with OK, Cancel and Apply. OK and Apply apply the page's changes; the page keeps its
	/// settings when the dialog closes.
	/// </summary>
	public class UltraPropertyPageDialog : Form
	{
		private UltraObjectPropertiesPage page;
		private Button okButton;
		private Button cancelButton;
		private Button applyButton;

		/// <summary>Creates the dialog for the object.</summary>
		public UltraPropertyPageDialog( object baseObject )
		{
			this.Text = null != baseObject ? baseObject.ToString() : string.Empty;
			this.ClientSize = new Size( 640, 480 );
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;

			Panel buttons = new Panel { Dock = DockStyle.Bottom, Size = new Size( 640, 36 ) };
			this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point( 394, 6 ) };
			this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point( 475, 6 ) };
			this.applyButton = new Button { Text = "Apply", Enabled = false, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point( 556, 6 ) };
			this.okButton.Click += delegate { this.page.ApplyChanges(); };
			this.applyButton.Click += delegate { this.page.ApplyChanges(); };
			buttons.Controls.AddRange( new Control[] { this.okButton, this.cancelButton, this.applyButton } );

			this.page = new UltraObjectPropertiesPage( baseObject ) { Dock = DockStyle.Fill };
			this.page.DirtyChanged += delegate { this.applyButton.Enabled = this.page.IsDirty; };

			this.Controls.Add( this.page );
			this.Controls.Add( buttons );
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
		}

		/// <summary>The page shown.</summary>
		public UltraObjectPropertiesPage Page
		{
			get { return this.page; }
		}

		/// <summary>The page keeps its settings when the dialog closes.</summary>
		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			this.page.SaveState();
			base.OnFormClosed( e );
		}
	}
}
