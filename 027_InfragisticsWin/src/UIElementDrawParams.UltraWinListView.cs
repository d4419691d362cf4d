using System.Drawing;

namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>The size of the glyph (check box, option button) as the element's control shows it.</summary>
		public static Size GetGlyphSize( GlyphType glyphType, UIElement element )
		{
			return GetGlyphSize( glyphType, null, null, element );
		}
	}
}
