using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Asks for the new width and height of the edited image. The OK button is only enabled while both are
	/// whole numbers of at least one pixel; <see cref="Dimensions"/> stays empty when the dialog is cancelled.
	/// </summary>
	internal class frmImageDimensions : Form
	{
		#region Members

		private Size dimensions = Size.Empty;

		private Label lblWidth;
		private Label lblHeight;
		private TextBox txtWidth;
		private TextBox txtHeight;
		private Button btnOK;
		private Button btnCancel;

		#endregion Members

		#region Constructor

		public frmImageDimensions()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblWidth = new Label();
			this.lblHeight = new Label();
			this.txtWidth = new TextBox();
			this.txtHeight = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblWidth.Location = new Point(12, 15);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new Size(60, 20);
			this.lblWidth.Text = "Width:";

			this.txtWidth.Location = new Point(76, 12);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new Size(80, 20);
			this.txtWidth.TextChanged += new EventHandler(this.OnDimensionTextChanged);

			this.lblHeight.Location = new Point(12, 43);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new Size(60, 20);
			this.lblHeight.Text = "Height:";

			this.txtHeight.Location = new Point(76, 40);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new Size(80, 20);
			this.txtHeight.TextChanged += new EventHandler(this.OnDimensionTextChanged);

			this.btnOK.Location = new Point(12, 74);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(70, 24);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(88, 74);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(70, 24);
			this.btnCancel.Text = "Cancel";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(170, 108);
			this.Controls.AddRange(new Control[] { this.lblWidth, this.txtWidth, this.lblHeight, this.txtHeight, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImageDimensions";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Image Dimensions";
			this.ResumeLayout(false);
		}

		#endregion Constructor

		#region Dimensions

		/// <summary>The size confirmed with OK; empty when the dialog was cancelled.</summary>
		public Size Dimensions
		{
			get { return this.dimensions; }
		}

		/// <summary>Shows the current size and waits until the dialog is closed.</summary>
		public void ShowMe(Size currentSize)
		{
			// This is reset on every show, so a cancel after an earlier OK still leaves Dimensions
			// empty.
			this.dimensions = Size.Empty;
			// Setting the text raises TextChanged, which sets the OK button's enabled state. The
			// state is only final after both boxes are filled.
			this.txtWidth.Text = currentSize.Width.ToString(CultureInfo.CurrentCulture);
			this.txtHeight.Text = currentSize.Height.ToString(CultureInfo.CurrentCulture);
			this.ShowDialog();
		}

		// Both values must be whole numbers of at least one pixel.
		private bool TryGetDimensions(out Size size)
		{
			int width, height;
			size = Size.Empty;

			// NumberStyles.Integer allows surrounding white space and a sign but no group
			// separators, so "1,000" fails. Zero and negatives fail the check below.
			if (!int.TryParse(this.txtWidth.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out width) ||
				!int.TryParse(this.txtHeight.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out height) ||
				width < 1 || height < 1)
				return false;

			size = new Size(width, height);
			return true;
		}

		private void OnDimensionTextChanged(object sender, EventArgs e)
		{
			Size size;
			this.btnOK.Enabled = this.TryGetDimensions(out size);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Size size;

			// The values are checked again here, so a click can never store an invalid size.
			if (!this.TryGetDimensions(out size))
				return;

			this.dimensions = size;
			this.DialogResult = DialogResult.OK;
		}

		#endregion Dimensions
	}
}
