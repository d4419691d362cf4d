namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The style the schedule controls draw in.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>The style is resolved from the control's settings (the standard style here).</summary>
		Default,

		/// <summary>Plain, standard look.</summary>
		Standard,

		/// <summary>The Office 2003 look.</summary>
		Office2003,

		/// <summary>The Visual Studio 2005 look.</summary>
		VisualStudio2005,

		/// <summary>The Office 2007 look.</summary>
		Office2007,
	}

	/// <summary>
	/// Where the month view shows the day-of-week headers.
	/// </summary>
	public enum DayOfWeekDisplayStyle
	{
		/// <summary>No day-of-week headers.</summary>
		Hidden,

		/// <summary>Headers over the months of the first row only.</summary>
		FirstRow,

		/// <summary>Headers over every month.</summary>
		EachMonth,
	}

	/// <summary>
	/// The kind of a month view's scroll button: it scrolls by months or by years.
	/// </summary>
	public enum MonthViewMultiScrollButtonType
	{
		/// <summary>Scrolls by the month scroll change.</summary>
		Month,

		/// <summary>Scrolls by the year scroll change.</summary>
		Year,
	}

	/// <summary>
	/// The app-styling roles the schedule controls share.
	/// </summary>
	public enum ScheduleControlBaseApplicationStylingRole
	{
		/// <summary>A month.</summary>
		ScheduleMonth,

		/// <summary>A month's header.</summary>
		ScheduleMonthHeader,

		/// <summary>A day.</summary>
		ScheduleDay,

		/// <summary>The day-of-week headers.</summary>
		ScheduleDayOfWeekHeader,

		/// <summary>An appointment.</summary>
		ScheduleAppointment,

		/// <summary>An all-day event.</summary>
		ScheduleAllDayEvent,

		/// <summary>A holiday.</summary>
		ScheduleHoliday,
	}

	/// <summary>
	/// The app-styling roles of the multi-month view's own elements.
	/// </summary>
	public enum MonthViewMultiBaseApplicationStylingRole
	{
		/// <summary>An item of the month popup.</summary>
		MonthViewMultiMonthPopupItem,

		/// <summary>A month scroll button.</summary>
		MonthViewMultiMonthScrollButton,

		/// <summary>The month scroll button that scrolls back.</summary>
		MonthViewMultiMonthScrollButtonPrevious,

		/// <summary>The month scroll button that scrolls forward.</summary>
		MonthViewMultiMonthScrollButtonNext,

		/// <summary>A year scroll button.</summary>
		MonthViewMultiYearScrollButton,

		/// <summary>The year scroll button that scrolls back.</summary>
		MonthViewMultiYearScrollButtonPrevious,

		/// <summary>The year scroll button that scrolls forward.</summary>
		MonthViewMultiYearScrollButtonNext,
	}
}
