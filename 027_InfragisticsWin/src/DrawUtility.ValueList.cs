using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The flags of the control a value list's owner shows it under (none without an owner).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( IValueListOwner owner )
		{
			return null != owner ? GetGdiDrawStringFlags( owner.Control as UltraControlBase ) : GdiDrawStringFlags.None;
		}

		/// <summary>Whether the font shows readable letters: false for a symbol font (character set 2).</summary>
		public static bool IsFontHumanReadable( string fontName )
		{
			using ( Font font = new Font( fontName, 8.25f ) )
				return 2 != font.GdiCharSet;
		}

		/// <summary>Draws the text in the rectangle with the brush and format (the flags are GDI+'s own here).</summary>
		public static void DrawString( Graphics g, string text, Font font, Brush brush, Rectangle layoutRect, StringFormat format, GdiDrawStringFlags flags )
		{
			g.DrawString( text, font, brush, layoutRect, format );
		}

		/// <summary>Draws the outer and inner borders of an Office 2013 button in the two colours.</summary>
		public static void DrawOffice2013ButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, Color borderColor, Color innerBorderColor )
		{
			using ( Pen outerPen = Utilities.CreatePen( borderColor ) )
			using ( Pen innerPen = Utilities.CreatePen( innerBorderColor ) )
				DrawUtility.DrawOffice2013ButtonBorders( g, rect, invalidRect, roundedCorners, outerPen, innerPen );
		}

		/// <summary>Draws the border of a Scenic ribbon button in the colour.</summary>
		public static void DrawScenicRibbonButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners roundedCorners, Color borderColor )
		{
			using ( Pen pen = Utilities.CreatePen( borderColor ) )
				DrawUtility.DrawRounded1Border( g, Border3DSide.All, pen, rect, invalidRect, roundedCorners, true );
		}
	}
}
