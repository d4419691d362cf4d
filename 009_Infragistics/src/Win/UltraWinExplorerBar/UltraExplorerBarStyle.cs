namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The display style of an explorer bar.
	/// </summary>
	public enum UltraExplorerBarStyle
	{
		/// <summary>
		/// The default style.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Groups stacked one under another, each with a header that expands or collapses it.
		/// </summary>
		ExplorerBar = 1,

		/// <summary>
		/// One group open at a time: the headers of the groups before it above its items, the
		/// others below; a click on a header opens that group.
		/// </summary>
		Listbar = 2,

		/// <summary>
		/// The selected group's caption and items on top and a button for every group at the
		/// bottom; a click on a group's button selects it.
		/// </summary>
		OutlookNavigationPane = 3,

		/// <summary>
		/// Expandable groups drawn flat, edge to edge.
		/// </summary>
		Toolbox = 4,

		/// <summary>
		/// Expandable groups drawn flat, edge to edge, as in the toolbox style.
		/// </summary>
		VisualStudio2005Toolbox = 5,
	}
}
