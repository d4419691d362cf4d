namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// The actions the calendar combo key action mappings perform (<see cref="KeyActionMappings"/>).
	/// </summary>
	public enum CalendarComboAction
	{
		/// <summary>
		/// Values are implicit, counted from 0 in declaration order. The first thirty members,
		/// PreviousDay to CloseMonthPopup, match MonthViewMultiAction name for name and in order.
		/// </summary>
		PreviousDay,
		NextDay,
		PreviousDayKeepSelection,
		NextDayKeepSelection,
		SameDayInPreviousWeek,
		SameDayInNextWeek,
		SameDayInPreviousWeekKeepSelection,
		SameDayInNextWeekKeepSelection,
		ScrollPrevious,
		ScrollNext,
		FirstVisibleDayOfWeek,
		LastVisibleDayOfWeek,
		FirstVisibleDayOfWeekKeepSelection,
		LastVisibleDayOfWeekKeepSelection,
		FirstDayOfMonth,
		LastDayOfMonth,
		FirstDayOfMonthKeepSelection,
		LastDayOfMonthKeepSelection,
		SameDayInPreviousMonth,
		SameDayInNextMonth,
		SameDayInPreviousMonthKeepSelection,
		SameDayInNextMonthKeepSelection,
		FirstVisibleDay,
		LastVisibleDay,
		FirstVisibleDayKeepSelection,
		LastVisibleDayKeepSelection,
		PreviousControl,
		NextControl,
		ToggleDaySelection,
		CloseMonthPopup,
		DropDown,
		CloseUp,
		CancelCloseUp,
		ToggleDropDown,
		SpinUp,
		SpinDown,
		UpdateValue,
	}
}
