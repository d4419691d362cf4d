namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The events of the dock manager raised through its FireEvent method.
	/// </summary>
	public enum DockManagerEventIds
	{
		/// <summary>Before the navigator is shown.</summary>
		BeforeNavigatorDisplayed,
		/// <summary>After a pane was hidden.</summary>
		PaneHidden,
		/// <summary>After a pane was shown.</summary>
		PaneDisplayed,
		/// <summary>After a pane was activated.</summary>
		AfterPaneActivate,
		/// <summary>After a button of a pane's caption did its work.</summary>
		AfterPaneButtonClick,
		/// <summary>When the navigator describes a pane.</summary>
		InitializeNavigatorItemDescription,
	}
}
