namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>When the live tile view shows its button that zooms out to all the groups and back.</summary>
	public enum ExpandCollapseButtonVisibility
	{
		/// <summary>The control's default: never.</summary>
		Default = 0,

		/// <summary>While the tiles are wider than the view, or while it is zoomed out.</summary>
		WhenNeeded = 1,
	}
}
