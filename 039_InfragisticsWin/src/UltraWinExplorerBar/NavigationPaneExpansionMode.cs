namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Which groups of the navigation pane style show their items.</summary>
	public enum NavigationPaneExpansionMode
	{
		/// <summary>The control's default: the selected group only.</summary>
		Default = 0,

		/// <summary>Only the selected group shows its items.</summary>
		SelectedGroupOnly = 1,
	}
}
