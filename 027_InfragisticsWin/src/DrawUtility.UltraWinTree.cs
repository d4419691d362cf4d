using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Text measuring for the tree's nodes.</summary>
	public partial class DrawUtility
	{
		/// <summary>The flags that measure and draw text as the control's TextRenderingMode asks.</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( UltraControlBase control )
		{
			if ( null == control )
				return GdiDrawStringFlags.None;

			switch ( control.TextRenderingMode )
			{
				case TextRenderingMode.GDI:
					return GdiDrawStringFlags.GDI;
				case TextRenderingMode.GDIPlus:
					return GdiDrawStringFlags.GDIPlus;
				default:
					return GdiDrawStringFlags.None;
			}
		}

		/// <summary>The size of <paramref name="text"/> wrapped to <paramref name="width"/>.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, int width, GdiDrawStringFlags flags )
		{
			if ( string.IsNullOrEmpty( text ) || null == font )
				return SizeF.Empty;

			bool useGdiPlus = ( flags & GdiDrawStringFlags.GDI ) == 0 &&
				( ( flags & GdiDrawStringFlags.GDIPlus ) != 0 || useGDIPlusTextRendering );

			if ( !useGdiPlus )
				return TextRenderer.MeasureText( graphics, text, font, new Size( width, int.MaxValue ), TextFormatFlags.WordBreak );

			return graphics.MeasureString( text, font, width );
		}
	}
}
