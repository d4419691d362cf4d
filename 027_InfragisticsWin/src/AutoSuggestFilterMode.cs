namespace Infragistics.Win
{
	/// <summary>How typed text filters the items an auto-suggest drop-down shows.</summary>
	public enum AutoSuggestFilterMode
	{
		/// <summary>The default: StartsWith.</summary>
		Default = 0,
		/// <summary>Items whose text starts with the typed text.</summary>
		StartsWith = 1,
		/// <summary>Items whose text contains the typed text.</summary>
		Contains = 2,
	}
}
