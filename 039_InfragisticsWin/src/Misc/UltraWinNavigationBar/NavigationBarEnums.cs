using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>The states a location's element is drawn in.</summary>
	[Flags]
	public enum LocationUIState
	{
		Normal = 0x0,
		TextButtonHotTracked = 0x1,
		DropDownButtonHotTracked = 0x2,
		Pressed = 0x4,
		ButtonActive = 0x8,
		Expanded = 0x10,
		Selected = 0x20,
		ListItemHotTracked = 0x40,
		ListItemActive = 0x80,
	}

	/// <summary>The parts a location is shown by.</summary>
	public enum LocationElementKind
	{
		TextButton,
		DropDownButton,
		ListItem,
	}

	/// <summary>The buttons of a location in the bar.</summary>
	public enum LocationButtonKind
	{
		Text,
		DropDown,
	}

	/// <summary>How a location's full path is written.</summary>
	public enum FullPathFormat
	{
		/// <summary>The path below the root location, as typed in the edit portion.</summary>
		EditMode,
		/// <summary>The path with every ancestor, the root included.</summary>
		AllAncestors,
	}

	/// <summary>What selected a location.</summary>
	public enum SelectedLocationChangeKind
	{
		Code,
		NavigateTo,
		TextButtonClick,
		ListItemClick,
		Expanded,
	}

	/// <summary>The states of the bar's action buttons.</summary>
	[Flags]
	public enum NavigationBarButtonUIState
	{
		Normal = 0x0,
		HotTracked = 0x1,
		Pressed = 0x2,
	}

	/// <summary>The images the bar draws itself.</summary>
	public enum ImageName
	{
		Undefined,
		DropDownArrow,
		DropDownArrowExpanded,
	}

	/// <summary>The app-styling roles of the bar's parts.</summary>
	public enum UltraNavigationBarApplicationStylingRole
	{
		NavigationBarLocationTextButton,
		NavigationBarLocationDropDownButton,
		NavigationBarLocationsDropDownList,
		NavigationBarLocationListItem,
		NavigationBarActionButton,
	}

	/// <summary>The events of the navigation bar.</summary>
	public enum UltraNavigationBarEventIds
	{
		InitializeLocations,
		SelectedLocationChanging,
		SelectedLocationChanged,
		LocationExpanding,
		LocationExpanded,
		LocationCollapsed,
		ActionButtonClicked,
	}

	/// <summary>The properties of the navigation bar and its sub-objects.</summary>
	public enum NavigationBarPropertyIds
	{
		Undefined,
		Appearance,
		HotTrackAppearance,
		PressedAppearance,
		Locations,
		ActionButtons,
		SelectedLocation,
	}
}
