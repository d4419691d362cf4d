using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	// The drawing helpers the context menu renderer (WelviLia.ContextMenuManagerToolStripRenderer) calls.
	public partial class DrawUtility
	{
		/// <summary>
		/// A new bitmap of the given size with the image drawn into it (through the attributes when
		/// given). The caller owns and disposes it.
		/// </summary>
		public static Image CopyImage( Image image, ImageAttributes imageAttributes, Size size )
		{
			Bitmap copy = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ) );
			using ( Graphics g = Graphics.FromImage( copy ) )
			{
				Rectangle dest = new Rectangle( Point.Empty, copy.Size );
				if ( null == imageAttributes )
					g.DrawImage( image, dest );
				else
					g.DrawImage( image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes );
			}

			return copy;
		}

		/// <summary>Draws the image grayed, as a disabled item shows it, at the given position.</summary>
		public static void DrawImageDisabled( Graphics g, Image image, int x, int y, Color background )
		{
			ControlPaint.DrawImageDisabled( g, image, x, y, background );
		}

		/// <summary>Draws the text in the rectangle with the brush and format.</summary>
		public static void DrawString( Graphics g, string text, Font font, Brush brush, RectangleF layoutRect, StringFormat format )
		{
			g.DrawString( text, font, brush, layoutRect, format );
		}

		/// <summary>
		/// Draws the two borders of an Office 2007 ribbon button: the outer one in a vertical gradient
		/// from the first colour (top) to the second (bottom), the inner one a pixel inside it.
		/// </summary>
		public static void DrawOffice2007RibbonButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners,
			Color borderColorTop, Color borderColorBottom, Color innerBorderColor )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			using ( LinearGradientBrush brush = new LinearGradientBrush( rect, Utilities.GetNonSystemColor( borderColorTop ), Utilities.GetNonSystemColor( borderColorBottom ), LinearGradientMode.Vertical ) )
			using ( Pen outerPen = new Pen( brush ) )
			using ( Pen innerPen = Utilities.CreatePen( innerBorderColor ) )
			{
				DrawUtility.DrawOffice2013ButtonBorders( g, rect, invalidRect, roundedCorners, outerPen, innerPen );
			}
		}

		/// <summary>Draws the outer and inner borders of an Office 2010 button in the two colours.</summary>
		public static void DrawOffice2010ButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners,
			Color borderColor, Color innerBorderColor )
		{
			using ( Pen outerPen = Utilities.CreatePen( borderColor ) )
			using ( Pen innerPen = Utilities.CreatePen( innerBorderColor ) )
			{
				DrawUtility.DrawOffice2013ButtonBorders( g, rect, invalidRect, roundedCorners, outerPen, innerPen );
			}
		}

		/// <summary>Draws the appearance's background image within the rectangle.</summary>
		internal static void DrawImageBackground( Graphics g, ref AppearanceData appearanceData, AlphaBlendMode alphaMode,
			Rectangle rect, Control control, Rectangle relativeRect, ImageAttributes imgAttributes )
		{
			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddRectangle( rect );
				DrawUtility.DrawImageBackground( g, ref appearanceData, alphaMode, path, control, relativeRect, imgAttributes,
					ColorRenderMode.Color, true, false );
			}
		}

		/// <summary>Draws borders of the style in the appearance's border colours.</summary>
		internal static void DrawBorders( Graphics gr, UIElementBorderStyle style, Border3DSide sides, ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode, Rectangle rect, Rectangle invalidRect, ColorRenderMode colorRenderMode )
		{
			using ( TempDrawCache drawCache = new TempDrawCache( gr, colorRenderMode ) )
			{
				DrawUtility.DrawBorders( gr, style, sides, appearanceData.BorderColor, appearanceData.BorderColor2,
					appearanceData.BorderColor3DBase, rect, invalidRect, false, drawCache, false );
			}
		}
	}
}
