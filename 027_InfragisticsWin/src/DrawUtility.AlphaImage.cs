using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>Drawing part of an image with an alpha level.</summary>
	public partial class DrawUtility
	{
		/// <summary>
		/// Draws the source rectangle of the image into the destination, clipped to clipRect, blended with
		/// the alpha level (255 opaque); with imageAttributes those are used as given. With
		/// highQualityInterpolation the image is scaled with high-quality bicubic interpolation.
		/// </summary>
		public static void DrawImage( Graphics graphics, Image image, short alphaLevel, Rectangle destRect, Rectangle sourceRect, Rectangle clipRect, ImageAttributes imageAttributes, bool highQualityInterpolation )
		{
			if ( null == graphics || null == image || destRect.Width <= 0 || destRect.Height <= 0 )
				return;

			GraphicsState state = graphics.Save();
			ImageAttributes created = null;
			try
			{
				graphics.SetClip( clipRect, CombineMode.Intersect );
				if ( highQualityInterpolation )
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

				if ( null == imageAttributes && alphaLevel >= 0 && alphaLevel < 255 )
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = alphaLevel / 255f;
					created = new ImageAttributes();
					created.SetColorMatrix( matrix );
					imageAttributes = created;
				}

				graphics.DrawImage( image, destRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, imageAttributes );
			}
			finally
			{
				if ( null != created )
					created.Dispose();
				graphics.Restore( state );
			}
		}
	}
}
