using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Edits a small image a pixel at a time: the image is shown enlarged; the left button paints
	/// a pixel in the chosen colour, the right button clears it. OK keeps the changes
	/// (<see cref="IsModified"/>), Cancel drops them. The image keeps its size.
	/// </summary>
	internal class CustomizeDialogImageEditor : Form
	{
		private const int Zoom = 10;
		private static readonly Color[] Palette = { Color.Black, Color.White, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Gray, Color.Orange };

		private Bitmap original;
		private Bitmap edited;
		private bool isModified;
		private Color color = Color.Black;
		private readonly PixelPanel pixels;

		internal CustomizeDialogImageEditor( Image image, bool keepSize ) : this( image.Size, keepSize )
		{
			this.original = new Bitmap( image );
			this.edited = new Bitmap( image );
		}

		internal CustomizeDialogImageEditor( Size size, bool keepSize )
		{
			this.original = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ) );
			this.edited = new Bitmap( this.original );
			this.Text = "Image Editor";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			this.pixels = new PixelPanel( this );
			this.pixels.Location = new Point( 8, 8 );
			this.pixels.Size = new Size( size.Width * Zoom + 1, size.Height * Zoom + 1 );
			this.Controls.Add( this.pixels );

			int x = 8;
			int y = this.pixels.Bottom + 8;
			foreach ( Color paletteColor in Palette )
			{
				Button swatch = new Button();
				swatch.BackColor = paletteColor;
				swatch.FlatStyle = FlatStyle.Flat;
				swatch.Bounds = new Rectangle( x, y, 20, 20 );
				Color swatchColor = paletteColor;
				swatch.Click += delegate { this.color = swatchColor; };
				this.Controls.Add( swatch );
				x += 22;
			}

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Bounds = new Rectangle( 8, y + 28, 75, 23 );
			ok.Click += delegate { this.Accept(); };
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Bounds = new Rectangle( 90, y + 28, 75, 23 );
			this.Controls.Add( ok );
			this.Controls.Add( cancel );
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.ClientSize = new Size( Math.Max( this.pixels.Right, x ) + 8, y + 59 );
		}

		/// <summary>True when the changes were kept with OK.</summary>
		internal bool IsModified
		{
			get { return this.isModified; }
		}

		/// <summary>The image as last kept (the image given until OK keeps changes).</summary>
		internal Image Image
		{
			get { return new Bitmap( this.original ); }
		}

		/// <summary>The colour the left button paints with.</summary>
		internal Color PaintColor
		{
			get { return this.color; }
			set { this.color = value; }
		}

		/// <summary>Paints (or with <paramref name="clear"/>, clears) the pixel at the image point.</summary>
		internal void SetPixel( Point point, bool clear )
		{
			if ( point.X < 0 || point.Y < 0 || point.X >= this.edited.Width || point.Y >= this.edited.Height )
				return;

			this.edited.SetPixel( point.X, point.Y, clear ? Color.Transparent : this.color );
			this.pixels.Invalidate();
		}

		/// <summary>Keeps the edited image.</summary>
		internal void Accept()
		{
			this.original = new Bitmap( this.edited );
			this.isModified = true;
		}

		protected override void OnShown( EventArgs e )
		{
			// Each showing starts from the image as last kept.
			this.edited = new Bitmap( this.original );
			this.isModified = false;
			base.OnShown( e );
		}

		/// <summary>The enlarged pixels of the image being edited.</summary>
		private class PixelPanel : Control
		{
			private readonly CustomizeDialogImageEditor editor;

			internal PixelPanel( CustomizeDialogImageEditor editor )
			{
				this.editor = editor;
				this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true );
			}

			protected override void OnPaint( PaintEventArgs e )
			{
				Bitmap image = this.editor.edited;
				for ( int y = 0; y < image.Height; y++ )
				{
					for ( int x = 0; x < image.Width; x++ )
					{
						Color pixel = image.GetPixel( x, y );
						Rectangle cell = new Rectangle( x * Zoom, y * Zoom, Zoom, Zoom );
						e.Graphics.FillRectangle( ( x + y ) % 2 == 0 ? Brushes.White : Brushes.LightGray, cell );
						if ( pixel.A > 0 )
						{
							using ( SolidBrush brush = new SolidBrush( pixel ) )
								e.Graphics.FillRectangle( brush, cell );
						}

						e.Graphics.DrawRectangle( Pens.Silver, cell );
					}
				}
			}

			protected override void OnMouseDown( MouseEventArgs e )
			{
				base.OnMouseDown( e );
				this.editor.SetPixel( new Point( e.X / Zoom, e.Y / Zoom ), e.Button == MouseButtons.Right );
			}

			protected override void OnMouseMove( MouseEventArgs e )
			{
				base.OnMouseMove( e );
				if ( e.Button == MouseButtons.Left || e.Button == MouseButtons.Right )
					this.editor.SetPixel( new Point( e.X / Zoom, e.Y / Zoom ), e.Button == MouseButtons.Right );
			}
		}
	}
}
