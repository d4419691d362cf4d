namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The actions the combo performs for its key action mappings (<see cref="ComboKeyActionMappings"/>)
	/// and through PerformAction.
	/// </summary>
	public enum UltraComboAction
	{
		FirstRow,
		LastRow,
		NextRow,
		PrevRow,
		PageUp,
		PageDown,
		Dropdown,
		CloseDropdown,
		ToggleDropdown,
		CommitSelectionForSuggestMode,
	}
}
