using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The edge of the rectangle a glass overlay glows from.</summary>
	public enum GlowOrientation
	{
		Top,
		Bottom,
		Left,
		Right,
	}

	/// <summary>How much of the rectangle a glass overlay covers, in percent.</summary>
	public enum GlassPercentage
	{
		Glass25 = 25,
		Glass50 = 50,
		Glass75 = 75,
		Glass100 = 100,
	}

	public partial class DrawUtility
	{
		/// <summary>True for the border styles drawn with rounded corners.</summary>
		internal static bool IsRoundedBorderStyle( UIElementBorderStyle borderStyle )
		{
			switch ( borderStyle )
			{
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded3:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded4Thick:
					return true;
				default:
					return false;
			}
		}

		/// <summary>The region of the rectangle with the border style's shape (corners cut off for the rounded styles).</summary>
		internal static Region CreateBorderRegion( Rectangle rect, UIElementBorderStyle borderStyle )
		{
			if ( !IsRoundedBorderStyle( borderStyle ) || rect.Width < 4 || rect.Height < 4 )
				return new Region( rect );

			int corner = borderStyle == UIElementBorderStyle.Rounded4 || borderStyle == UIElementBorderStyle.Rounded4Thick ? 4 : 2;
			Point[] points = new Point[]
			{
				new Point( rect.Left + corner, rect.Top ),
				new Point( rect.Right - corner, rect.Top ),
				new Point( rect.Right, rect.Top + corner ),
				new Point( rect.Right, rect.Bottom - corner ),
				new Point( rect.Right - corner, rect.Bottom ),
				new Point( rect.Left + corner, rect.Bottom ),
				new Point( rect.Left, rect.Bottom - corner ),
				new Point( rect.Left, rect.Top + corner ),
			};

			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddPolygon( points );
				return new Region( path );
			}
		}

		/// <summary>
		/// The image with the alpha of each pixel taken from the same pixel of <paramref name="alphaMap"/>
		/// (both the same size).
		/// </summary>
		internal static Bitmap CombineImageWithAlphaMap( Bitmap image, Bitmap alphaMap )
		{
			Rectangle rect = new Rectangle( Point.Empty, image.Size );
			Bitmap result = new Bitmap( image.Width, image.Height, PixelFormat.Format32bppArgb );

			BitmapData imageData = image.LockBits( rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
			BitmapData alphaData = alphaMap.LockBits( rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
			BitmapData resultData = result.LockBits( rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb );
			try
			{
				int length = imageData.Stride * imageData.Height;
				byte[] pixels = new byte[ length ];
				byte[] alpha = new byte[ alphaData.Stride * alphaData.Height ];
				Marshal.Copy( imageData.Scan0, pixels, 0, length );
				Marshal.Copy( alphaData.Scan0, alpha, 0, alpha.Length );

				// Byte 3 of each 32-bit pixel (BGRA) is its alpha.
				for ( int y = 0; y < imageData.Height; y++ )
				{
					for ( int x = 0; x < imageData.Width; x++ )
						pixels[ y * imageData.Stride + x * 4 + 3 ] = alpha[ y * alphaData.Stride + x * 4 + 3 ];
				}

				Marshal.Copy( pixels, 0, resultData.Scan0, length );
			}
			finally
			{
				result.UnlockBits( resultData );
				alphaMap.UnlockBits( alphaData );
				image.UnlockBits( imageData );
			}

			return result;
		}

		/// <summary>
		/// Draws a glassy white sheen over the part of <paramref name="rect"/> that
		/// <paramref name="percentage"/> gives, starting at the <paramref name="orientation"/> edge and
		/// fading from <paramref name="alpha"/> to transparent (the other way round when
		/// <paramref name="reverse"/>), clipped to <paramref name="clipRect"/>.
		/// </summary>
		internal static void DrawGlassOverlay( Control control, Graphics graphics, GlowOrientation orientation, GlassPercentage percentage,
			bool reverse, int alpha, Rectangle rect, Rectangle clipRect )
		{
			int percent = (int)percentage;
			Rectangle glass = rect;
			LinearGradientMode mode = LinearGradientMode.Vertical;

			switch ( orientation )
			{
				case GlowOrientation.Top:
					glass.Height = rect.Height * percent / 100;
					break;
				case GlowOrientation.Bottom:
					glass.Height = rect.Height * percent / 100;
					glass.Y = rect.Bottom - glass.Height;
					reverse = !reverse;
					break;
				case GlowOrientation.Left:
					glass.Width = rect.Width * percent / 100;
					mode = LinearGradientMode.Horizontal;
					break;
				case GlowOrientation.Right:
					glass.Width = rect.Width * percent / 100;
					glass.X = rect.Right - glass.Width;
					mode = LinearGradientMode.Horizontal;
					reverse = !reverse;
					break;
			}

			glass.Intersect( clipRect );
			if ( glass.Width <= 0 || glass.Height <= 0 )
				return;

			alpha = Math.Max( 0, Math.Min( 255, alpha ) );
			Color strong = Color.FromArgb( alpha, Color.White );
			Color faint = Color.FromArgb( 0, Color.White );

			// The brush spans one pixel more than the glass so its wrap-around doesn't show at the far edge.
			Rectangle brushRect = glass;
			brushRect.Inflate( 1, 1 );
			using ( LinearGradientBrush brush = new LinearGradientBrush( brushRect, reverse ? faint : strong, reverse ? strong : faint, mode ) )
				graphics.FillRectangle( brush, glass );
		}
	}
}
