namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The properties of the dock manager and its panes named in change notices.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>An appearance.</summary>
		Appearance,
		/// <summary>A pane's text.</summary>
		Text,
		/// <summary>A pane's closed state.</summary>
		Closed,
		/// <summary>A pane's pinned state.</summary>
		Pinned,
		/// <summary>A pane's docked location.</summary>
		DockedLocation,
		/// <summary>The host control.</summary>
		HostControl,
		/// <summary>The width of the splitter bars.</summary>
		SplitterBarWidth,
	}
}
