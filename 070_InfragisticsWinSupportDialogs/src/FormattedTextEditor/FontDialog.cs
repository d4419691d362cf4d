using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.SupportDialogs.FormattedTextEditor
{
	/// <summary>
	/// The formatted-text editor's font dialog: picks a font family, size and style, and gives the
	/// chosen font in <see cref="SelectedFont"/> when closed with OK.
	/// </summary>
	public class FontDialog : Form
	{
		private ComboBox cboName;
		private NumericUpDown numSize;
		private CheckBox chkBold;
		private CheckBox chkItalic;
		private CheckBox chkUnderline;
		private Font selectedFont;

		/// <summary>
		/// Creates the dialog with the installed font families listed.
		/// </summary>
		public FontDialog()
		{
			this.Text = "Font";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ClientSize = new Size(300, 150);

			this.cboName = new ComboBox();
			this.cboName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboName.SetBounds(10, 10, 200, 21);
			foreach (FontFamily family in FontFamily.Families)
				this.cboName.Items.Add(family.Name);

			this.numSize = new NumericUpDown();
			this.numSize.SetBounds(220, 10, 70, 21);
			this.numSize.Minimum = 1;
			this.numSize.Maximum = 500;
			this.numSize.DecimalPlaces = 1;

			this.chkBold = new CheckBox();
			this.chkBold.Text = "Bold";
			this.chkBold.SetBounds(10, 45, 90, 21);
			this.chkItalic = new CheckBox();
			this.chkItalic.Text = "Italic";
			this.chkItalic.SetBounds(105, 45, 90, 21);
			this.chkUnderline = new CheckBox();
			this.chkUnderline.Text = "Underline";
			this.chkUnderline.SetBounds(200, 45, 90, 21);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(130, 110, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(215, 110, 75, 23);
			this.AcceptButton = ok;
			this.CancelButton = cancel;

			this.Controls.AddRange(new Control[] { this.cboName, this.numSize, this.chkBold, this.chkItalic, this.chkUnderline, ok, cancel });
			this.SelectedFont = Control.DefaultFont;
		}

		/// <summary>
		/// The font the dialog shows, and after OK the font chosen.
		/// </summary>
		public Font SelectedFont
		{
			get { return this.selectedFont; }
			set
			{
				this.selectedFont = value;
				if (value == null)
					return;
				this.cboName.SelectedItem = value.FontFamily.Name;
				this.numSize.Value = Math.Max(this.numSize.Minimum, Math.Min(this.numSize.Maximum, (decimal)value.SizeInPoints));
				this.chkBold.Checked = value.Bold;
				this.chkItalic.Checked = value.Italic;
				this.chkUnderline.Checked = value.Underline;
			}
		}

		/// <summary>
		/// Builds <see cref="SelectedFont"/> from the choices when the dialog closes with OK.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && this.cboName.SelectedItem != null)
			{
				FontStyle style = FontStyle.Regular;
				if (this.chkBold.Checked) style |= FontStyle.Bold;
				if (this.chkItalic.Checked) style |= FontStyle.Italic;
				if (this.chkUnderline.Checked) style |= FontStyle.Underline;
				this.selectedFont = new Font((string)this.cboName.SelectedItem, (float)this.numSize.Value, style, GraphicsUnit.Point);
			}
			base.OnFormClosed(e);
		}
	}
}
