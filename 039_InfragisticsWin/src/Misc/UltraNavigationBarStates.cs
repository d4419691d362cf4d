using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The states of the navigation bar that its key action mappings test
	/// (<see cref="UltraNavigationBarKeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum UltraNavigationBarStates : long
	{
		/// <summary>No state.</summary>
		None = 0x0,
		/// <summary>The navigation bar's text editor is in edit mode.</summary>
		InEditMode = 0x1,
		/// <summary>A location is active.</summary>
		LocationActive = 0x2,
		/// <summary>A location's list of child locations is dropped down.</summary>
		LocationExpanded = 0x4,
		/// <summary>The first location button is active.</summary>
		FirstLocationButtonActive = 0x8,
		/// <summary>The last location button is active.</summary>
		LastLocationButtonActive = 0x10,
		/// <summary>The first item of the dropped down locations list is active.</summary>
		FirstLocationListItemActive = 0x20,
		/// <summary>The last item of the dropped down locations list is active.</summary>
		LastLocationListItemActive = 0x40,
		/// <summary>The active location shows a drop down button.</summary>
		ActiveLocationHasDropDownButton = 0x80,
		/// <summary>The drop down list of previous locations is visible.</summary>
		PreviousLocationsDropDownVisible = 0x100,
		/// <summary>The editor holds text.</summary>
		EditorHasText = 0x200,
	}
}
