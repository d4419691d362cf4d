using System;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// The states of the calendar combo that its key action mappings test
	/// (<see cref="KeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum CalendarComboState : long
	{
		/// <summary>There is an active day.</summary>
		ActiveDay = 0x1,
		/// <summary>The drop-down shows at least one month.</summary>
		VisibleMonths = 0x2,
		/// <summary>The month popup is displayed.</summary>
		MonthPopupDisplayed = 0x4,
		/// <summary>The drop-down is open.</summary>
		DroppedDown = 0x8,
		/// <summary>The active day is the first visible day of its month.</summary>
		ActiveDayIsFirstVisibleDayInMonth = 0x10,
		/// <summary>The active day is the last visible day of its month.</summary>
		ActiveDayIsLastVisibleDayInMonth = 0x20,
		/// <summary>The drop-down closes by itself once a day is picked.</summary>
		AutoCloseUp = 0x40,
	}
}
