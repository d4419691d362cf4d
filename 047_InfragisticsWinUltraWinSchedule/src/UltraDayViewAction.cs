namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The actions the day view key action mappings perform (<see cref="UltraDayViewKeyActionMappings"/>).
	/// </summary>
	public enum UltraDayViewAction
	{
		/// <summary>
		/// Values are implicit, counted from 0 in declaration order. Inserting or reordering a
		/// member renumbers every later one.
		/// </summary>
		PreviousTimeSlot,
		NextTimeSlot,
		PreviousTimeSlotForFirstSelectedAppointment,
		NextTimeSlotForLastSelectedAppointment,
		FirstWorkingHourTimeSlot,
		LastWorkingHourTimeSlot,
		PageUp,
		PageDown,
		SameTimeSlotNextDay,
		SameTimeSlotPreviousDay,
		SameTimeSlotsNextDayForSelectedAppointments,
		SameTimeSlotsPreviousDayForSelectedAppointments,
		NextVisibleDay,
		PreviousVisibleDay,
		NextColumn,
		PreviousColumn,
		SameTimeSlotNextColumn,
		SameTimeSlotPreviousColumn,
		DeleteSelectedAppointments,
		EnterEditMode,
		EndCurrentEditSaveChanges,
		EndCurrentEditDiscardChanges,
		SelectNextActivity,
		SelectPreviousActivity,
		OpenAppointmentDialog,
		CreateAppointmentAndEnterEditMode,
		ScrollAllDayEventAreaUp,
		ScrollAllDayEventAreaDown,
	}
}
