namespace Infragistics.Web.Mvc
{
	/// <summary>The views the scheduler offers (its "views" option).</summary>
	public enum SchedulerViewMode
	{
		Day,
		Week,
		Month,
		Agenda
	}

	/// <summary>Length of a time slot of the day and week views (written camelized).</summary>
	public enum SchedulerTimeSlotInterval
	{
		FiveMinutes,
		TenMinutes,
		FifteenMinutes,
		TwentyMinutes,
		ThirtyMinutes,
		SixtyMinutes
	}

	/// <summary>Which days the week view shows (written camelized).</summary>
	public enum SchedulerWeekViewDisplayMode
	{
		Week,
		WorkWeek
	}

	/// <summary>Which hours the day and week views show (written camelized).</summary>
	public enum SchedulerWorkingHoursDisplayMode
	{
		FullDay,
		WorkingHours
	}

	/// <summary>Whether and how the month view shows the agenda (written lower case).</summary>
	public enum SchedulerAgendaVisibilityType
	{
		None,
		Visible,
		Hidden
	}

	/// <summary>How appointments are created and edited (written lower case).</summary>
	public enum SchedulerAppointmentMode
	{
		Dialog,
		Inline
	}

	/// <summary>How the month view and its agenda are split (written lower case).</summary>
	public enum SchedulerViewSplitOrientation
	{
		Horizontal,
		Vertical
	}

	/// <summary>Orientation of the splitter's panels (written lower case).</summary>
	public enum SplitterOrientation
	{
		Vertical,
		Horizontal
	}

	/// <summary>Where Enter moves the spreadsheet's active cell (written lower case).</summary>
	public enum SpreadsheetEnterKeyNavigationDirection
	{
		Down,
		Up,
		Left,
		Right
	}

	/// <summary>How the spreadsheet's selection grows (written camelized).</summary>
	public enum SpreadsheetSelectionMode
	{
		Normal,
		ExtendSelection,
		AddToSelection
	}
}
