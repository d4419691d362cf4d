namespace Infragistics.Win
{
	/// <summary>
	/// Identifies the appearance property whose change an <see cref="Appearance"/> reports.
	/// </summary>
	public enum AppearancePropIds
	{
		BackColor,
		BackColor2,
		BackColorDisabled,
		BackColorDisabled2,
		BackColorAlpha,
		BackHatchStyle,
		BackGradientAlignment,
		BackGradientStyle,
		ForeColor,
		ForeColorDisabled,
		ForegroundAlpha,
		BorderColor,
		BorderColor2,
		BorderColor3DBase,
		BorderAlpha,
		TextTrimming,
		TextHAlign,
		TextVAlign,
		ImageHAlign,
		ImageVAlign,
		Cursor,
		Image,
		ImageAlpha,
		ImageBackground,
		ImageBackgroundAlpha,
		ImageBackgroundOrigin,
		ImageBackgroundStyle,
		AlphaLevel,
		ThemedElementAlpha,
		ImageBackgroundStretchMargins,
		ImageBackgroundDisabled
,
		FontData,
		StyleLibraryName,
		StyleResourceName,
		/// <summary>All the settings were reset.</summary>
		Reset,
	}
}
