using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Text measuring for an embeddable editor's elements.</summary>
	public partial class DrawUtility
	{
		/// <summary>The flags of the control the embeddable element's owner shows it in (none without an element).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( EmbeddableUIElementBase element )
		{
			if ( null == element || null == element.Owner )
				return GdiDrawStringFlags.None;

			return GetGdiDrawStringFlags( element.Owner.GetControl( element.OwnerContext ) as UltraControlBase );
		}

		/// <summary>
		/// The size of the text as above, wrapped to the layout area's width (not wrapped for an empty area);
		/// with a vertical direction in the format the text runs top to bottom, so width and height swap.
		/// </summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, SizeF layoutArea, StringFormat format, GdiDrawStringFlags flags )
		{
			SizeF size = DrawUtility.MeasureString( graphics, text, font, layoutArea.Width > 0 ? (int)layoutArea.Width : int.MaxValue, flags );

			if ( null != format && 0 != ( format.FormatFlags & StringFormatFlags.DirectionVertical ) )
				size = new SizeF( size.Height, size.Width );

			return size;
		}
	}
}
