namespace Infragistics.Win
{
	/// <summary>
	/// Which of the shared glyph infos a glyph info is (Custom: a user's own glyph).
	/// </summary>
	internal enum GlyphInfoId
	{
		Custom,
		StandardCheckBoxGlyphInfo,
		StandardRadioButtonGlyphInfo,
		Office2007CheckBoxGlyphInfo,
		Office2007RadioButtonGlyphInfo,
		ScenicRibbonCheckBoxGlyphInfo,
		ScenicRibbonRadioButtonGlyphInfo,
		Office2010CheckBoxGlyphInfo,
		Office2010RadioButtonGlyphInfo,
		Office2013CheckBoxGlyphInfo,
		Office2013RadioButtonGlyphInfo,
	}
}
