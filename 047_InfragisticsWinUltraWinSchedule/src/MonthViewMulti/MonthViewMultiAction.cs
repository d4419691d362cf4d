namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// The actions the month view multi key action mappings perform (<see cref="KeyActionMappings"/>).
	/// </summary>
	public enum MonthViewMultiAction
	{
		/// <summary>
		/// Values are implicit, counted from 0 in declaration order. Inserting or reordering a
		/// member renumbers every later one.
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
	}
}
