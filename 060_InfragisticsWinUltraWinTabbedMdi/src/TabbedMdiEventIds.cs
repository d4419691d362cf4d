namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Identifies the events of the <see cref="UltraTabbedMdiManager"/> whose firing the
	/// <see cref="TabbedMdiEventManager"/> enables and disables.
	/// </summary>
	public enum TabbedMdiEventIds
	{
		/// <summary>Before a tab is activated.</summary>
		BeforeActivate = 0,
		/// <summary>After a tab is activated.</summary>
		AfterActivate,
		/// <summary>Before the active tab is closed.</summary>
		BeforeCloseActiveTab,
		/// <summary>Before the tab groups are maximized or restored.</summary>
		BeforeMaximize,
		/// <summary>After the tab groups are maximized or restored.</summary>
		AfterMaximize,
		/// <summary>Before a tab is moved.</summary>
		BeforeMoveTab,
		/// <summary>After a tab is moved.</summary>
		AfterMoveTab,
		/// <summary>Before a tab group is moved.</summary>
		BeforeMoveTabGroup,
		/// <summary>After a tab group is moved.</summary>
		AfterMoveTabGroup,
		/// <summary>Before a tab is dragged.</summary>
		BeforeTabDrag,
		/// <summary>After a tab is dragged.</summary>
		AfterTabDrag,
		/// <summary>Before the tab groups are tiled horizontally.</summary>
		BeforeTileHorizontal,
		/// <summary>After the tab groups are tiled horizontally.</summary>
		AfterTileHorizontal,
		/// <summary>Before the tab groups are tiled vertically.</summary>
		BeforeTileVertical,
		/// <summary>After the tab groups are tiled vertically.</summary>
		AfterTileVertical,
		/// <summary>After the state of an MDI child changed.</summary>
		MdiChildStateChanged,
		/// <summary>Before a tab becomes the selected tab of its group.</summary>
		TabSelecting,
		/// <summary>After a tab became the selected tab of its group.</summary>
		TabSelected,
		/// <summary>Before a tab is closed.</summary>
		TabClosing,
		/// <summary>After a tab was closed.</summary>
		TabClosed,
		/// <summary>While the layout is saved, for each tab.</summary>
		StoreTab,
		/// <summary>While a layout is loaded, for each tab.</summary>
		RestoreTab,
	}

	/// <summary>
	/// Groups of <see cref="TabbedMdiEventIds"/> that are enabled or disabled together.
	/// </summary>
	public enum TabbedMdiEventGroups
	{
		/// <summary>Every event.</summary>
		AllEvents = 0,
		/// <summary>The events fired before an action.</summary>
		BeforeEvents,
		/// <summary>The events fired after an action.</summary>
		AfterEvents,
	}
}
