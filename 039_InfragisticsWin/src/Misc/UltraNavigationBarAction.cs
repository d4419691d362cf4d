namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The actions the navigation bar's key action mappings perform
	/// (<see cref="UltraNavigationBarKeyActionMappings"/>).
	/// </summary>
	public enum UltraNavigationBarAction
	{
		/// <summary>Activates the first location.</summary>
		ActivateFirstLocation,
		/// <summary>Activates the last location.</summary>
		ActivateLastLocation,
		/// <summary>Activates the next location.</summary>
		ActivateNextLocation,
		/// <summary>Activates the previous location.</summary>
		ActivatePreviousLocation,
		/// <summary>Selects the active location.</summary>
		SelectActiveLocation,
		/// <summary>Drops down the active location's list of child locations.</summary>
		ExpandActiveLocation,
		/// <summary>Closes the dropped down list of locations.</summary>
		CloseLocationsDropDownList,
		/// <summary>Closes the drop down list of previous locations.</summary>
		ClosePreviousLocationsDropDownList,
		/// <summary>Opens the drop down list of previous locations.</summary>
		OpenPreviousLocationsDropDownList,
		/// <summary>Leaves edit mode, dropping the edited text.</summary>
		ExitEditModeCancel,
		/// <summary>Leaves edit mode, navigating to the edited text.</summary>
		ExitEditModeCommit,
		/// <summary>Scrolls the dropped down locations list up by a page.</summary>
		PageUp,
		/// <summary>Scrolls the dropped down locations list down by a page.</summary>
		PageDown,
	}
}
