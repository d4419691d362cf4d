namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The measured character sizes of a section, kept with the section (see
	/// <see cref="SectionBase"/>.MeasureCharCache) for the control's measuring.
	/// </summary>
	internal class CharMeasureCache
	{
	}
}
