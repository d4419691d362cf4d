using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Text layout helpers: GDI or GDI+, the GDI flags of a StringFormat, and the layout bounds.</summary>
	public partial class DrawUtility
	{
		/// <summary>
		/// Whether text is drawn with GDI+ (else with GDI through TextRenderer): the GDI and GDIPlus
		/// flags decide, then the UseGdiPlusTextRendering on/off flags, then UseGDIPlusTextRendering.
		/// </summary>
		internal static bool UseGDIPlusHelper( GdiDrawStringFlags flags, StringFormat format )
		{
			if ( ( flags & GdiDrawStringFlags.GDI ) != 0 )
				return false;
			if ( ( flags & GdiDrawStringFlags.GDIPlus ) != 0 )
				return true;
			if ( ( flags & GdiDrawStringFlags.UseGdiPlusTextRenderingOn ) != 0 )
				return true;
			if ( ( flags & GdiDrawStringFlags.UseGdiPlusTextRenderingOff ) != 0 )
				return false;

			return useGDIPlusTextRendering;
		}

		/// <summary>The TextRenderer flags that lay out text as the StringFormat does.</summary>
		internal static TextFormatFlags TextFormatFlagsFromStringFormat( StringFormat format )
		{
			return DrawUtility.TextFormatFlagsFromStringFormat( format, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// The TextRenderer flags that lay out text as the StringFormat does (alignment, line
		/// alignment, wrapping, clipping, trimming, hotkey prefix, direction), with NoPadding
		/// when the draw flags ask for it.
		/// </summary>
		internal static TextFormatFlags TextFormatFlagsFromStringFormat( StringFormat format, GdiDrawStringFlags drawStringFlags )
		{
			TextFormatFlags flags = TextFormatFlags.Default;

			if ( ( drawStringFlags & GdiDrawStringFlags.NoPadding ) != 0 )
				flags |= TextFormatFlags.NoPadding;

			if ( null == format )
				return flags | TextFormatFlags.WordBreak;

			switch ( format.Alignment )
			{
				case StringAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
				case StringAlignment.Far: flags |= TextFormatFlags.Right; break;
				default: flags |= TextFormatFlags.Left; break;
			}

			switch ( format.LineAlignment )
			{
				case StringAlignment.Center: flags |= TextFormatFlags.VerticalCenter; break;
				case StringAlignment.Far: flags |= TextFormatFlags.Bottom; break;
				default: flags |= TextFormatFlags.Top; break;
			}

			StringFormatFlags formatFlags = format.FormatFlags;
			if ( ( formatFlags & StringFormatFlags.NoWrap ) == 0 )
				flags |= TextFormatFlags.WordBreak;
			else
				flags |= TextFormatFlags.SingleLine;

			if ( ( formatFlags & StringFormatFlags.NoClip ) != 0 )
				flags |= TextFormatFlags.NoClipping;

			if ( ( formatFlags & StringFormatFlags.LineLimit ) != 0 )
				flags |= TextFormatFlags.TextBoxControl;

			if ( ( formatFlags & StringFormatFlags.DirectionRightToLeft ) != 0 )
				flags |= TextFormatFlags.RightToLeft;

			switch ( format.Trimming )
			{
				case StringTrimming.EllipsisCharacter: flags |= TextFormatFlags.EndEllipsis; break;
				case StringTrimming.EllipsisWord: flags |= TextFormatFlags.WordEllipsis; break;
				case StringTrimming.EllipsisPath: flags |= TextFormatFlags.PathEllipsis; break;
			}

			switch ( format.HotkeyPrefix )
			{
				case HotkeyPrefix.None: flags |= TextFormatFlags.NoPrefix; break;
				case HotkeyPrefix.Hide: flags |= TextFormatFlags.HidePrefix; break;
			}

			return flags;
		}

		/// <summary>Whether a position lies past the width of the layout area (a zero width is unbounded).</summary>
		internal static bool DoesViolateLayoutWidth( SizeF layoutArea, float x )
		{
			return layoutArea.Width > 0 && x > layoutArea.Width;
		}

		/// <summary>Whether a position lies past the height of the layout area (a zero height is unbounded).</summary>
		internal static bool DoesViolateLayoutHeight( SizeF layoutArea, float y )
		{
			return layoutArea.Height > 0 && y > layoutArea.Height;
		}
	}
}
