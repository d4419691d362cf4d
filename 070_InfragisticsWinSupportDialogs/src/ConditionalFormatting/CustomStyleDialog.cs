using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The dialog the style selector's "Custom Style" opens: the fill colour, font colour and
	/// boldness of a style, shown on the cell's text as they are picked.
	/// </summary>
	internal class CustomStyleDialog : Form
	{
		private StyleAppearancesManager styleAppearancesManager;
		private AppearanceBase customStyle = new Appearance();
		private UltraLabel preview;
		private CheckBox boldCheckBox;

		internal CustomStyleDialog( StyleAppearancesManager styleAppearancesManager, string cellText, string conditionType )
		{
			this.styleAppearancesManager = styleAppearancesManager;

			// The condition type, when given, is appended to the title after a dash.
			this.Text = string.IsNullOrEmpty( conditionType ) ? SR.GetString( "ConditionalFormatting_CustomStyleDialog_Title" ) : SR.GetString( "ConditionalFormatting_CustomStyleDialog_Title" ) + " - " + conditionType;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 260, 130 );

			this.preview = new UltraLabel();
			this.preview.Bounds = new Rectangle( 10, 10, 240, 30 );
			// An empty or null cell text falls back to the standard preview text.
			this.preview.Text = string.IsNullOrEmpty( cellText ) ? SR.GetString( "ConditionalFormatting_StyleSelector_PreviewText" ) : cellText;
			this.preview.BorderStyleOuter = UIElementBorderStyle.Solid;
			this.preview.UseAppStyling = false;

			Button backColorButton = new Button();
			backColorButton.Bounds = new Rectangle( 10, 50, 80, 23 );
			backColorButton.Text = SR.GetString( "ConditionalFormatting_CustomStyleDialog_BackColor" );
			backColorButton.Click += delegate { this.PickColor( true ); };

			Button foreColorButton = new Button();
			foreColorButton.Bounds = new Rectangle( 95, 50, 80, 23 );
			foreColorButton.Text = SR.GetString( "ConditionalFormatting_CustomStyleDialog_ForeColor" );
			foreColorButton.Click += delegate { this.PickColor( false ); };

			this.boldCheckBox = new CheckBox();
			this.boldCheckBox.Bounds = new Rectangle( 185, 50, 65, 23 );
			this.boldCheckBox.Text = SR.GetString( "ConditionalFormatting_CustomStyleDialog_Bold" );
			this.boldCheckBox.CheckedChanged += delegate
			{
				// Unticking sets Default rather than False, so the style leaves boldness unset
				// instead of forcing it off.
				this.customStyle.FontData.Bold = this.boldCheckBox.Checked ? DefaultableBoolean.True : DefaultableBoolean.Default;
				this.UpdatePreview();
			};

			Button okButton = new Button();
			okButton.Bounds = new Rectangle( 95, 95, 75, 23 );
			okButton.Text = SR.GetString( "Button_OK" );
			okButton.DialogResult = DialogResult.OK;

			Button cancelButton = new Button();
			cancelButton.Bounds = new Rectangle( 175, 95, 75, 23 );
			cancelButton.Text = SR.GetString( "Button_Cancel" );
			cancelButton.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange( new Control[] { this.preview, backColorButton, foreColorButton, this.boldCheckBox, okButton, cancelButton } );
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		/// <summary>The style being edited.</summary>
		internal AppearanceBase CustomStyle
		{
			get { return this.customStyle; }
			set
			{
				// A null value is replaced with a new empty appearance, so CustomStyle never
				// returns null.
				this.customStyle = null != value ? value : new Appearance();
				// Changing Checked raises CheckedChanged, which writes Bold back. Going from
				// ticked to unticked turns a False into Default.
				this.boldCheckBox.Checked = this.customStyle.FontData.Bold == DefaultableBoolean.True;
				this.UpdatePreview();
			}
		}

		private void PickColor( bool backColor )
		{
			using ( ColorDialog dialog = new ColorDialog() )
			{
				dialog.Color = backColor ? this.customStyle.BackColor : this.customStyle.ForeColor;
				// Cancelling the colour dialog leaves both the style and the preview untouched.
				if ( dialog.ShowDialog( this ) != DialogResult.OK )
					return;
				if ( backColor )
					this.customStyle.BackColor = dialog.Color;
				else
					this.customStyle.ForeColor = dialog.Color;
			}
			this.UpdatePreview();
		}

		private void UpdatePreview()
		{
			// The label gets a clone rather than the edited style itself, so later changes to
			// customStyle only show once this runs again; every edit path must call it.
			this.preview.Appearance = (AppearanceBase)this.customStyle.Clone();
		}
	}
}
