using System;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// The states of the month view multi control that its key action mappings test
	/// (<see cref="KeyActionMappings"/>).
	/// </summary>
	[Flags]
	public enum MonthViewMultiState : long
	{
		/// <summary>No state.</summary>
		None = 0x0,
		/// <summary>There is an active day.</summary>
		ActiveDay = 0x1,
		/// <summary>The control shows at least one month.</summary>
		VisibleMonths = 0x2,
		/// <summary>The month popup is displayed.</summary>
		MonthPopupDisplayed = 0x4,
	}
}
