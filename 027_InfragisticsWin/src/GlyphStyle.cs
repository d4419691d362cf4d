namespace Infragistics.Win
{
	/// <summary>The look of the check box and radio button glyphs a toggle control draws.</summary>
	public enum GlyphStyle
	{
		/// <summary>The glyphs the control resolves (its GlyphInfo, else the standard glyphs).</summary>
		Default = 0,
		/// <summary>The standard Windows glyphs.</summary>
		Standard,
		/// <summary>The Office 2007 glyphs.</summary>
		Office2007,
	}
}
