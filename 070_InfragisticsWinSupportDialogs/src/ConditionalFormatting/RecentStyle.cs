namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>The places of the style selector's recently used styles, the most recent first.</summary>
	internal enum RecentStyle
	{
		Recent1, Recent2, Recent3, Recent4, Recent5, Recent6,
	}
}
