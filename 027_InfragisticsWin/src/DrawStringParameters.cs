using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// What a string is drawn or measured with: the text, font, graphics, brush, the resolved format,
	/// the drawing flags and the area it is laid out in (a zero width or height is unbounded).
	/// </summary>
	public struct DrawStringParameters
	{
		/// <summary>The text to draw or measure.</summary>
		public string Text;

		/// <summary>The font of the text.</summary>
		public Font Font;

		/// <summary>The graphics drawn on or measured with.</summary>
		public Graphics Graphics;

		/// <summary>The brush the text is drawn with.</summary>
		public SolidBrush Brush;

		/// <summary>The string format, resolved (never null).</summary>
		public StringFormat FormatResolved;

		/// <summary>Whether the text is drawn with GDI or GDI+ and with or without padding.</summary>
		public GdiDrawStringFlags DrawStringFlags;

		/// <summary>The rectangle the text is aligned in.</summary>
		public RectangleF LayoutBounds;

		/// <summary>The size the text must fit in; zero in a dimension leaves it unbounded.</summary>
		public SizeF LayoutSize;
	}
}
