using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Captures an area of the screen of the image's size: while the dialog is open the area around the mouse
	/// is shown magnified, and OK (or Enter) takes the area last shown as the <see cref="Image"/>.
	/// </summary>
	internal class ImageCaptureDialog : Form
	{
		#region Members

		private Size captureSize;
		private Bitmap captured;

		private PictureBox picPreview;
		private Label lblInfo;
		private Button btnOK;
		private Button btnCancel;
		private Timer timer;

		#endregion Members

		#region Constructor

		public ImageCaptureDialog(Size captureSize)
		{
			// Both sides are at least 1. A Bitmap of zero or negative size throws, and the preview
			// divides by these sides.
			this.captureSize = new Size(Math.Max(1, captureSize.Width), Math.Max(1, captureSize.Height));
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.picPreview = new PictureBox();
			this.lblInfo = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.timer = new Timer();
			this.SuspendLayout();

			this.lblInfo.Location = new Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new Size(224, 32);
			this.lblInfo.Text = "Move the mouse over the area to capture and press Enter.";

			this.picPreview.BorderStyle = BorderStyle.FixedSingle;
			this.picPreview.Location = new Point(8, 44);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new Size(224, 160);
			this.picPreview.Paint += new PaintEventHandler(this.picPreview_Paint);

			this.btnOK.Location = new Point(80, 212);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(72, 24);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(160, 212);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(72, 24);
			this.btnCancel.Text = "Cancel";

			this.timer.Interval = 100;
			this.timer.Tick += new EventHandler(this.timer_Tick);

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(240, 244);
			this.Controls.AddRange(new Control[] { this.lblInfo, this.picPreview, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageCaptureDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Image Capture";
			this.Load += new EventHandler(this.ImageCaptureDialog_Load);
			this.ResumeLayout(false);
		}

		#endregion Constructor

		#region Capture

		/// <summary>The captured area; null until something was captured.</summary>
		public Image Image
		{
			get { return this.captured; }
		}

		/// <summary>Copies the screen area of the capture size centred on the point.</summary>
		internal void CaptureAt(Point screenPoint)
		{
			Bitmap bitmap = new Bitmap(this.captureSize.Width, this.captureSize.Height, PixelFormat.Format32bppArgb);
			// The corner is clamped into the virtual screen. For example, on a 1920 x 1080 screen
			// at 0,0, a 100 x 80 area around (1900, 10) starts at (min(1820, 1850), max(0, -30)) =
			// (1820, 0).
			Rectangle screen = SystemInformation.VirtualScreen;

			// The area is kept on the screen when the mouse is near its edge.
			Point topLeft = new Point(
				Math.Max(screen.Left, Math.Min(screen.Right - this.captureSize.Width, screenPoint.X - this.captureSize.Width / 2)),
				Math.Max(screen.Top, Math.Min(screen.Bottom - this.captureSize.Height, screenPoint.Y - this.captureSize.Height / 2)));

			using (Graphics g = Graphics.FromImage(bitmap))
				g.CopyFromScreen(topLeft, Point.Empty, this.captureSize);

			// The old bitmap is released only after the new one is filled, so the preview never
			// paints a disposed image.
			if (this.captured != null)
				this.captured.Dispose();

			this.captured = bitmap;
			this.picPreview.Invalidate();
		}

		private void ImageCaptureDialog_Load(object sender, EventArgs e)
		{
			// From here on, the area under the mouse is taken again every 100 ms.
			this.timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			this.CaptureAt(Cursor.Position);
		}

		private void picPreview_Paint(object sender, PaintEventArgs e)
		{
			if (this.captured == null)
				return;

			// Nearest neighbour keeps each screen pixel a sharp block when magnified. The half
			// pixel offset keeps the first row and column from being cut in half.
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;

			// The same scale is used on both axes, so the preview keeps the capture's shape. For
			// example, a 100 x 80 capture in a 222 x 158 client area gives min(2.22, 1.975) =
			// 1.975.
			float scale = Math.Min(this.picPreview.ClientSize.Width / (float)this.captureSize.Width, this.picPreview.ClientSize.Height / (float)this.captureSize.Height);
			e.Graphics.DrawImage(this.captured, new RectangleF(0, 0, this.captureSize.Width * scale, this.captureSize.Height * scale));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The timer stops first, so no tick can replace the image after OK was chosen.
			this.timer.Stop();

			// If no tick has run yet, the area is taken now, so OK always leaves an image.
			if (this.captured == null)
				this.CaptureAt(Cursor.Position);

			this.DialogResult = DialogResult.OK;
		}

		/// <summary>Stops the capture timer.</summary>
		protected override void Dispose(bool disposing)
		{
			// The timer is not in a components container, so it has to be disposed here.
			if (disposing)
				this.timer.Dispose();

			base.Dispose(disposing);
		}

		#endregion Capture
	}
}
