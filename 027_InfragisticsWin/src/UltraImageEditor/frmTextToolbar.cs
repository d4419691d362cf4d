using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// The small tool window of the text tool: the font name, size and style the image editor writes with.
	/// Every change is passed on to the editor form at once.
	/// </summary>
	internal class frmTextToolbar : Form
	{
		#region Members

		/// <summary>
		/// These are only the presets. The size box is editable, so other sizes can be typed.
		/// </summary>
		private static readonly int[] fontSizes = new int[] { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72 };

		private frmImageEditor editorForm;
		private bool initializing = false;
		/// <summary>
		/// This is the fallback size until a font is shown or a valid size is typed.
		/// </summary>
		private float lastFontSize = 8f;

		private ComboBox cboFontName;
		private ComboBox cboFontSize;
		private CheckBox chkBold;
		private CheckBox chkItalic;
		private CheckBox chkUnderline;
		private CheckBox chkStrikeout;

		#endregion Members

		#region Constructor

		internal frmTextToolbar(frmImageEditor editorForm, Font font)
		{
			this.editorForm = editorForm;
			this.InitializeComponent();
			// As an owned window, the toolbar stays above the editor form.
			this.Owner = editorForm;
			this.InitializeFromFont(font);
		}

		private void InitializeComponent()
		{
			this.cboFontName = new ComboBox();
			this.cboFontSize = new ComboBox();
			this.chkBold = new CheckBox();
			this.chkItalic = new CheckBox();
			this.chkUnderline = new CheckBox();
			this.chkStrikeout = new CheckBox();
			this.SuspendLayout();

			this.cboFontName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFontName.Location = new Point(4, 4);
			this.cboFontName.Name = "cboFontName";
			this.cboFontName.Size = new Size(150, 21);
			foreach (FontFamily family in FontFamily.Families)
				this.cboFontName.Items.Add(family.Name);
			this.cboFontName.SelectedIndexChanged += new EventHandler(this.OnFontPartChanged);

			this.cboFontSize.Location = new Point(158, 4);
			this.cboFontSize.Name = "cboFontSize";
			this.cboFontSize.Size = new Size(48, 21);
			foreach (int size in fontSizes)
				this.cboFontSize.Items.Add(size.ToString(CultureInfo.CurrentCulture));
			this.cboFontSize.TextChanged += new EventHandler(this.OnFontPartChanged);

			this.InitializeStyleButton(this.chkBold, "chkBold", "B", FontStyle.Bold, 210);
			this.InitializeStyleButton(this.chkItalic, "chkItalic", "I", FontStyle.Italic, 236);
			this.InitializeStyleButton(this.chkUnderline, "chkUnderline", "U", FontStyle.Underline, 262);
			this.InitializeStyleButton(this.chkStrikeout, "chkStrikeout", "S", FontStyle.Strikeout, 288);

			this.ClientSize = new Size(318, 30);
			this.Controls.AddRange(new Control[] { this.cboFontName, this.cboFontSize, this.chkBold, this.chkItalic, this.chkUnderline, this.chkStrikeout });
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTextToolbar";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Text";
			this.ResumeLayout(false);
		}

		private void InitializeStyleButton(CheckBox button, string name, string text, FontStyle style, int left)
		{
			button.Appearance = System.Windows.Forms.Appearance.Button;
			// Each style button is drawn in the style it toggles.
			button.Font = new Font(this.Font, style);
			button.Location = new Point(left, 3);
			button.Name = name;
			button.Size = new Size(24, 23);
			button.Text = text;
			button.TextAlign = ContentAlignment.MiddleCenter;
			button.CheckedChanged += new EventHandler(this.OnFontPartChanged);
		}

		#endregion Constructor

		#region Font

		/// <summary>The font name chosen.</summary>
		internal string FontName
		{
			get { return this.cboFontName.Text; }
		}

		/// <summary>The font size typed or chosen; the last valid size while the text is no positive number.</summary>
		internal float FontSize
		{
			get
			{
				float size;

				// Reading this property also records the size. Text such as "abc" or "0" leaves
				// the last valid size in place.
				if (float.TryParse(this.cboFontSize.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out size) && size > 0f)
					this.lastFontSize = size;

				return this.lastFontSize;
			}
		}

		/// <summary>The font style of the pressed style buttons.</summary>
		internal FontStyle FontStyle
		{
			get
			{
				FontStyle style = FontStyle.Regular;

				if (this.chkBold.Checked)
					style |= FontStyle.Bold;
				if (this.chkItalic.Checked)
					style |= FontStyle.Italic;
				if (this.chkUnderline.Checked)
					style |= FontStyle.Underline;
				if (this.chkStrikeout.Checked)
					style |= FontStyle.Strikeout;

				return style;
			}
		}

		/// <summary>Shows the given font without passing it back to the editor.</summary>
		internal void InitializeFromFont(Font font)
		{
			this.initializing = true;

			try
			{
				// A font that is not installed is added to the list. The list is a drop-down list,
				// so it can only show an item it holds.
				int index = this.cboFontName.Items.IndexOf(font.Name);

				if (index < 0)
					index = this.cboFontName.Items.Add(font.Name);

				this.cboFontName.SelectedIndex = index;
				// This is set before the text, so the font's own size is the fallback if its text
				// does not parse back.
				this.lastFontSize = font.Size;
				this.cboFontSize.Text = font.Size.ToString(CultureInfo.CurrentCulture);
				this.chkBold.Checked = font.Bold;
				this.chkItalic.Checked = font.Italic;
				this.chkUnderline.Checked = font.Underline;
				this.chkStrikeout.Checked = font.Strikeout;
			}
			finally
			{
				// The flag is cleared even if showing the font throws, so later changes are not
				// left muted.
				this.initializing = false;
			}
		}

		private void OnFontPartChanged(object sender, EventArgs e)
		{
			// Changes made while a font is being shown, or while no font name is selected, are not
			// passed to the editor.
			if (this.initializing || this.editorForm == null || this.cboFontName.SelectedIndex < 0)
				return;

			this.editorForm.TextToolbar_OnFontChanged();
		}

		#endregion Font
	}
}
