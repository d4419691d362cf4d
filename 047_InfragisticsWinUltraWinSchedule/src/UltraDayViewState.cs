using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The states of the day view that its key action mappings test
	/// (<see cref="UltraDayViewKeyActionMappings"/>, whose action state table gives some of them
	/// by value).
	/// </summary>
	[Flags]
	public enum UltraDayViewState : long
	{
		/// <summary>An appointment is in edit mode.</summary>
		AppointmentInEdit = 0x1,
		/// <summary>A time slot is selected.</summary>
		TimeSlotSelected = 0x2,
		/// <summary>Appointments are created by typing into a selected time slot.</summary>
		AutoAppointmentCreate = 0x4,
		/// <summary>Appointments are being dragged.</summary>
		DraggingAppointments = 0x8,
		/// <summary>An appointment is being resized.</summary>
		ResizingAppointment = 0x10,
		/// <summary>A visible day is selected.</summary>
		VisibleDaySelected = 0x20,
		/// <summary>Appointments are selected.</summary>
		AppointmentsSelected = 0x40,
		/// <summary>The next day is within the minimum and maximum dates.</summary>
		NextDayIsInMinMaxRange = 0x80,
		/// <summary>The previous day is within the minimum and maximum dates.</summary>
		PreviousDayIsInMinMaxRange = 0x100,
		/// <summary>The Tab key ends the edit of an appointment.</summary>
		TabKeyExitsEditMode = 0x200,
		/// <summary>The view groups its columns by owner.</summary>
		Grouping = 0x400,
		/// <summary>The active owner is locked.</summary>
		ActiveOwnerLocked = 0x800,
		/// <summary>The all-day event area can scroll up.</summary>
		CanScrollAllDayEventAreaUp = 0x1000,
		/// <summary>The all-day event area can scroll down.</summary>
		CanScrollAllDayEventAreaDown = 0x2000,
		/// <summary>Shift+Tab can select the previous activity.</summary>
		CanSelectPreviousActivityByTabKey = 0x4000,
		/// <summary>Tab can select the next activity.</summary>
		CanSelectNextActivityByTabKey = 0x8000,
	}
}
