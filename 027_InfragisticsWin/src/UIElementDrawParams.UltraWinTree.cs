using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The glyph size a check box or option button of a tree node takes.</summary>
	public partial struct UIElementDrawParams
	{
		/// <summary>The size of the glyph, with no element to draw it on.</summary>
		public static Size GetGlyphSize( GlyphType glyphType, object owner )
		{
			return GetGlyphSize( glyphType, owner, null, null );
		}

		/// <summary>
		/// The size of the check box glyph (or the radio button glyph for option and radio
		/// buttons) as drawn on the element's control.
		/// </summary>
		public static Size GetGlyphSize( GlyphType glyphType, object owner, object ownerContext, UIElement element )
		{
			GlyphInfoBase glyph = glyphType == GlyphType.OptionButton || glyphType == GlyphType.RadioButton
				? StandardRadioButtonGlyphInfo
				: StandardCheckBoxGlyphInfo;

			return glyph.GetGlyphSizeResolved( null != element ? element.Control : null );
		}
	}
}
