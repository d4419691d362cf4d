namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The actions the list view's key action mappings perform
	/// (<see cref="UltraListViewKeyActionMappings"/>).
	/// </summary>
	public enum UltraListViewAction
	{
		/// <summary>
		/// Members take their values in order from 0, which makes ActivateActiveItem 32. The
		/// explicit 33 below therefore equals the next implicit value. Adding or moving a member
		/// above it would give two members the value 33.
		/// </summary>
		ActivateFirst,
		ActivateLast,
		ActivateFirstNoSelect,
		ActivateLastNoSelect,
		ActivateFirstRangeSelect,
		ActivateLastRangeSelect,
		ActivateNext,
		ActivatePrevious,
		ActivateNextNoSelect,
		ActivateNextRangeSelect,
		ActivatePreviousNoSelect,
		ActivatePreviousRangeSelect,
		ActivateAbove,
		ActivateBelow,
		ActivateAboveNoSelect,
		ActivateBelowNoSelect,
		ActivateAboveRangeSelect,
		ActivateBelowRangeSelect,
		PageUp,
		PageDown,
		PageUpNoSelect,
		PageDownNoSelect,
		PageUpRangeSelect,
		PageDownRangeSelect,
		SelectItem,
		SelectAllItems,
		SetNextCheckStateForSelectedItems,
		EnterEditMode,
		ExitEditModeSaveChanges,
		ExitEditModeDiscardChanges,
		ScrollHorizontalBySmallDecrement,
		ScrollHorizontalBySmallIncrement,
		ActivateActiveItem,

		// The style selector drop-down (070) maps Ctrl+Enter to (UltraListViewAction)33 to
		// toggle the item selection, as Ctrl+Space does.
		ToggleItemSelectedState = 33,

		/// <summary>
		/// Numbering continues from the explicit 33: CurrentItemActivateOneLeft is 34, and each
		/// later member is one more. Casts and stored numbers depend on this order.
		/// </summary>
		CurrentItemActivateOneLeft,
		CurrentItemActivateOneRight,
		CurrentItemActivateOneUp,
		CurrentItemActivateOneDown,
		CurrentItemActivatePageUp,
		CurrentItemActivatePageDown,
		CurrentItemActivateScrollingUp,
		CurrentItemActivateScrollingDown,
		CurrentItemExtendSelectionOneLeft,
		CurrentItemExtendSelectionOneRight,
		CurrentItemExtendSelectionOneUp,
		CurrentItemExtendSelectionOneDown,
		CurrentItemExtendSelectionPageUp,
		CurrentItemExtendSelectionPageDown,
		CurrentItemExtendSelectionScrollingUp,
		CurrentItemExtendSelectionScrollingDown,
		CurrentItemExtendSelectionWhileActivatingOneLeft,
		CurrentItemExtendSelectionWhileActivatingOneRight,
		SelectedItemsExtendSelectionOneUp,
		SelectedItemsExtendSelectionOneDown,
		SelectedItemsExtendSelectionPageUp,
		SelectedItemsExtendSelectionPageDown,
		SelectedItemsExtendSelectionScrollingUp,
		SelectedItemsExtendSelectionScrollingDown,
	}
}
