namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The preset styles of the style selector's palette (fill and font colour pairs, see
	/// <see cref="StyleAppearancesManager.GetDefaultAppearance"/>), in palette order.
	/// </summary>
	internal enum DefaultStyle
	{
		Style01, Style02, Style03, Style04, Style05, Style06,
		Style07, Style08, Style09, Style10, Style11, Style12,
		Style13, Style14, Style15, Style16, Style17, Style18,
		Style19, Style20, Style21, Style22, Style23, Style24,
	}
}
