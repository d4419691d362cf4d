using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The states of the timeline view that its key action mappings test
	/// (<see cref="UltraTimelineViewKeyActionMappings"/>, whose action state table gives them by
	/// value).
	/// </summary>
	[Flags]
	public enum UltraTimelineViewState : long
	{
		/// <summary>No state.</summary>
		None = 0x0,
		/// <summary>An appointment is being edited.</summary>
		AppointmentEditing = 0x1,
		/// <summary>The view shows more than one owner.</summary>
		MultipleOwners = 0x2,
		/// <summary>An activity is selected.</summary>
		ActivitySelected = 0x4,
		/// <summary>A date and time range is selected.</summary>
		DateTimeRangeSelected = 0x8,
		/// <summary>Some owners are scrolled out of view.</summary>
		NonVisibleOwners = 0x10,
		/// <summary>The active owner is locked.</summary>
		ActiveOwnerLocked = 0x20,
		/// <summary>Appointments are created from a selected date and time range.</summary>
		AutoAppointmentCreate = 0x40,
		/// <summary>Exactly one appointment is selected.</summary>
		SingleAppointmentSelected = 0x80,
		/// <summary>Only appointments are selected.</summary>
		OnlyAppointmentsSelected = 0x100,
		/// <summary>Shift+Tab moves to a previous activity.</summary>
		TabKeyNavigatesPrevious = 0x1000,
		/// <summary>Tab moves to a next activity.</summary>
		TabKeyNavigatesNext = 0x2000,
		/// <summary>Enter opens the appointment dialog.</summary>
		AutoAppointmentDialog = 0x4000,
	}
}
