using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The states of the list view that its key action mappings test
	/// (<see cref="UltraListViewKeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum UltraListViewStates : long
	{
		/// <summary>No state.</summary>
		None = 0x0,
		/// <summary>An item is in edit mode.</summary>
		ItemInEditMode = 0x1,
		/// <summary>There is an active item.</summary>
		ItemActive = 0x2,
		/// <summary>The items show check boxes.</summary>
		HasCheckboxes = 0x4,
		/// <summary>Items may be selected.</summary>
		SupportsSelection = 0x8,
		/// <summary>A range of items may be selected.</summary>
		SupportsExtendedSelection = 0x10,
		/// <summary>The view lays items out so that Left and Right move between them.</summary>
		SupportsHorizontalItemNavigation = 0x20,
		/// <summary>The items do not fit horizontally, so the view shows a horizontal scroll bar.</summary>
		NeedsHorizontalScrollbar = 0x40,
	}
}
