namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Infragistics.Shared;

    /// <summary>
    /// Shows a preview of an image with buttons to load another image from a file or to clear it;
    /// raises <see cref="ImageChanged"/> when the user changes the image.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class CustomImageSelector : UserControl
    {
        internal delegate void ImageChangedEventHandler(object sender, EventArgs e);

        private Image image;
        private string imageKey = string.Empty;
        private Size previewSize = new Size(32, 32);
        private PictureBox preview;
        private Button btnBrowse;
        private Button btnClear;

        /// <summary>Raised after the user loaded or cleared the image.</summary>
        internal event ImageChangedEventHandler ImageChanged;

        internal CustomImageSelector()
        {
            this.preview = new PictureBox();
            this.preview.BorderStyle = BorderStyle.FixedSingle;
            this.preview.SizeMode = PictureBoxSizeMode.Zoom;
            this.preview.Location = new Point(3, 3);

            this.btnBrowse = new Button();
            this.btnBrowse.Text = SR.GetString("CustomImageSelector_ButtonBrowse_Text");
            this.btnBrowse.AutoSize = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.btnClear = new Button();
            this.btnClear.Text = SR.GetString("CustomImageSelector_ButtonClear_Text");
            this.btnClear.AutoSize = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            this.Controls.Add(this.preview);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnClear);
            this.LayoutChildren();
        }

        /// <summary>The image shown, or null.</summary>
        internal Image Image
        {
            get { return this.image; }
        }

        /// <summary>The image-list key of the image shown; empty for an image loaded from a file.</summary>
        internal string ImageKey
        {
            get { return this.imageKey; }
        }

        /// <summary>The size of the preview box.</summary>
        public Size PreviewSize
        {
            get { return this.previewSize; }
            set
            {
                this.previewSize = value;
                this.LayoutChildren();
            }
        }

        /// <summary>Shows the image (no <see cref="ImageChanged"/>).</summary>
        internal void SetImage(Image image, string key)
        {
            this.image = image;
            this.imageKey = key ?? string.Empty;
            this.preview.Image = image;
        }

        /// <summary>Loads the image from the file and raises <see cref="ImageChanged"/>.</summary>
        internal void LoadImage(string fileName)
        {
            using (Stream stream = File.OpenRead(fileName))
            using (Image loaded = Image.FromStream(stream))
            {
                this.SetImage(new Bitmap(loaded), string.Empty);
            }

            this.OnImageChanged();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.LayoutChildren();
        }

        private void LayoutChildren()
        {
            if (this.preview == null)
                return;

            this.preview.Size = this.previewSize;
            int x = this.preview.Right + 6;
            this.btnBrowse.Location = new Point(x, 3);
            this.btnClear.Location = new Point(x, this.btnBrowse.Bottom + 3);
        }

        private void OnImageChanged()
        {
            if (this.ImageChanged != null)
                this.ImageChanged(this, EventArgs.Empty);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = SR.GetString("CustomImageSelector_Dialog_Filter");

                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.LoadImage(dialog.FileName);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.SetImage(null, string.Empty);
            this.OnImageChanged();
        }
    }
}
