using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The editors canvas's editors: a group of editors bound to the columns of the grid's data
	/// (through the binding context the canvas gives, so they show the grid's current row), a text
	/// box and a progress bar.
	/// </summary>
	[ToolboxItem( false )]
	public class EditorsUC : UserControl
	{
		private UltraGroupBox grpBoundEditors;
		private UltraTextEditor txtString;
		private UltraTextEditor txtDecimal;
		private UltraTextEditor txtFontName;
		private UltraColorPicker colorPicker;
		private UltraLabel lblTextBox;
		private UltraTextEditor txtTextBox;
		private UltraGroupBox grpProgressBar;
		private UltraProgressBar progressBar;
		private UltraGrid grid;
		private Form spellCheckDialog;

		public EditorsUC()
		{
			this.grpBoundEditors = new UltraGroupBox();
			this.grpBoundEditors.Text = SR.GetString( "Canvases_Editors_BoundGridEditors" );
			this.grpBoundEditors.Location = new Point( 8, 8 );
			this.grpBoundEditors.Size = new Size( 240, 150 );
			this.txtString = Editor( new UltraTextEditor(), 0 );
			this.txtDecimal = Editor( new UltraTextEditor(), 1 );
			this.txtFontName = Editor( new UltraTextEditor(), 2 );
			this.colorPicker = new UltraColorPicker();
			this.colorPicker.Location = new Point( 12, 24 + 3 * 30 );
			this.colorPicker.Size = new Size( 210, 22 );
			this.grpBoundEditors.Controls.AddRange( new Control[] { this.txtString, this.txtDecimal, this.txtFontName, this.colorPicker } );

			this.lblTextBox = new UltraLabel();
			this.lblTextBox.Text = SR.GetString( "Canvases_Editors_TextBoxLabel" );
			this.lblTextBox.Location = new Point( 8, 170 );
			this.lblTextBox.Size = new Size( 70, 20 );
			this.txtTextBox = new UltraTextEditor();
			this.txtTextBox.Location = new Point( 80, 168 );
			this.txtTextBox.Size = new Size( 168, 22 );

			this.grpProgressBar = new UltraGroupBox();
			this.grpProgressBar.Text = SR.GetString( "Canvases_Editors_ProgressBarGroupBox" );
			this.grpProgressBar.Location = new Point( 8, 200 );
			this.grpProgressBar.Size = new Size( 240, 60 );
			this.progressBar = new UltraProgressBar();
			this.progressBar.Location = new Point( 12, 24 );
			this.progressBar.Size = new Size( 210, 22 );
			this.progressBar.Value = 60;
			this.grpProgressBar.Controls.Add( this.progressBar );

			this.Controls.AddRange( new Control[] { this.grpBoundEditors, this.lblTextBox, this.txtTextBox, this.grpProgressBar } );
			this.Size = new Size( 256, 270 );
		}

		/// <summary>
		/// The grid whose data the bound editors show; setting it binds them to its data source.
		/// </summary>
		public UltraGrid Grid
		{
			get { return this.grid; }
			set
			{
				this.grid = value;
				this.BindEditors();
			}
		}

		/// <summary>
		/// Whether the spell-check dialog of the text box is shown (beside the canvas, so that its
		/// look follows the style library while the editors canvas is the active one).
		/// </summary>
		[Browsable( false )]
		public bool SpellCheckDialogVisible
		{
			get { return this.spellCheckDialog != null && !this.spellCheckDialog.IsDisposed && this.spellCheckDialog.Visible; }
			set
			{
				if ( value == this.SpellCheckDialogVisible )
					return;

				if ( !value )
				{
					this.spellCheckDialog.Hide();
					return;
				}

				if ( this.spellCheckDialog == null || this.spellCheckDialog.IsDisposed )
					this.spellCheckDialog = this.CreateSpellCheckDialog();
				this.spellCheckDialog.Show( this.FindForm() );
			}
		}

		/// <summary>Closes the spell-check dialog if it is open.</summary>
		public void CloseSpellCheckDialog()
		{
			if ( this.spellCheckDialog == null )
				return;

			if ( !this.spellCheckDialog.IsDisposed )
				this.spellCheckDialog.Close();
			this.spellCheckDialog = null;
		}

		/// <summary>A tool window showing the text box's text to check.</summary>
		private Form CreateSpellCheckDialog()
		{
			Form dialog = new Form();
			dialog.Text = SR.GetString( "Canvases_Editors_ShowSpellCheckDialog" ).TrimEnd( '.' );
			dialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			dialog.ShowInTaskbar = false;
			dialog.StartPosition = FormStartPosition.CenterParent;
			dialog.ClientSize = new Size( 260, 110 );

			TextBox text = new TextBox();
			text.ReadOnly = true;
			text.Location = new Point( 8, 8 );
			text.Size = new Size( 244, 60 );
			text.Multiline = true;
			text.Text = this.txtTextBox.Text;

			Button close = new Button();
			close.Text = "Close";
			close.Location = new Point( 177, 78 );
			close.Size = new Size( 75, 23 );
			close.Click += delegate( object sender, EventArgs e ) { dialog.Hide(); };

			dialog.Controls.AddRange( new Control[] { text, close } );
			return dialog;
		}

		private static UltraTextEditor Editor( UltraTextEditor editor, int row )
		{
			editor.Location = new Point( 12, 24 + row * 30 );
			editor.Size = new Size( 210, 22 );
			editor.ReadOnly = true;
			return editor;
		}

		/// <summary>
		/// Binds the editors to the String 1, Decimal 1, Font Name and Color 1 columns of the
		/// grid's data source, where it has them.
		/// </summary>
		private void BindEditors()
		{
			foreach ( Control editor in this.grpBoundEditors.Controls )
				editor.DataBindings.Clear();

			object source = this.grid != null ? this.grid.DataSource : null;
			if ( source == null )
				return;

			Bind( this.txtString, "Text", source, "String 1" );
			Bind( this.txtDecimal, "Text", source, "Decimal 1" );
			Bind( this.txtFontName, "Text", source, "Font Name" );
			Bind( this.colorPicker, "Color", source, "Color 1" );
		}

		private static void Bind( Control editor, string property, object source, string column )
		{
			System.Data.DataTable table = source as System.Data.DataTable;
			if ( table != null && !table.Columns.Contains( column ) )
				return;

			editor.DataBindings.Add( property, source, column );
		}
	}
}
