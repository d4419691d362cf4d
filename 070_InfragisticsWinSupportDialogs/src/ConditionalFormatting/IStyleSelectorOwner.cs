namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// A parent of a style selector that tells the custom style dialog the sample text to show and
	/// the kind of condition the style is for.
	/// </summary>
	internal interface IStyleSelectorOwner
	{
		/// <summary>The text the style's preview shows (a cell's text).</summary>
		string GetStringRepresentation();

		/// <summary>The kind of the condition the style is for.</summary>
		string GetConditionType();
	}
}
