using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// The region of an image's shape: the pixels of the image, drawn at the shape size, that are
	/// not its transparent color (the whole rectangle when no transparent color is given).
	/// </summary>
	public class ImageRegion : IDisposable
	{
		private Image shapeImage;
		private Color transparentColor;
		private Size shapeSize;
		private Region region;

		/// <summary>Creates the region of the image at the size.</summary>
		public ImageRegion( Image shapeImage, Color transparentColor, Size shapeSize )
		{
			this.shapeImage = shapeImage;
			this.transparentColor = transparentColor;
			this.shapeSize = shapeSize;
		}

		/// <summary>The image whose shape is taken.</summary>
		public Image ShapeImage
		{
			get { return this.shapeImage; }
			set { this.shapeImage = value; this.DirtyRegion(); }
		}

		/// <summary>The color left out of the shape; empty for none.</summary>
		public Color TransparentColor
		{
			get { return this.transparentColor; }
			set { this.transparentColor = value; this.DirtyRegion(); }
		}

		/// <summary>The size the image is drawn at.</summary>
		public Size ShapeSize
		{
			get { return this.shapeSize; }
			set { this.shapeSize = value; this.DirtyRegion(); }
		}

		/// <summary>The shape's region, made on first use.</summary>
		public Region Region
		{
			get
			{
				if ( null == this.region )
					this.region = this.CreateRegion();
				return this.region;
			}
		}

		private Region CreateRegion()
		{
			Rectangle bounds = new Rectangle( Point.Empty, this.shapeSize );
			if ( null == this.shapeImage || this.transparentColor.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0 )
				return new Region( bounds );

			using ( Bitmap bitmap = new Bitmap( bounds.Width, bounds.Height ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
					g.DrawImage( this.shapeImage, bounds );

				Region result = new Region( Rectangle.Empty );
				int transparent = this.transparentColor.ToArgb();
				for ( int y = 0; y < bounds.Height; y++ )
				{
					for ( int x = 0; x < bounds.Width; )
					{
						if ( bitmap.GetPixel( x, y ).ToArgb() == transparent )
						{
							x++;
							continue;
						}
						int start = x;
						while ( x < bounds.Width && bitmap.GetPixel( x, y ).ToArgb() != transparent )
							x++;
						result.Union( new Rectangle( start, y, x - start, 1 ) );
					}
				}
				return result;
			}
		}

		private void DirtyRegion()
		{
			if ( null != this.region )
			{
				this.region.Dispose();
				this.region = null;
			}
		}

		/// <summary>Releases the region.</summary>
		public void Dispose()
		{
			this.DirtyRegion();
		}
	}
}
