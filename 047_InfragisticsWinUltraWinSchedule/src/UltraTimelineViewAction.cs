namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The actions the timeline view key action mappings perform (<see cref="UltraTimelineViewKeyActionMappings"/>).
	/// </summary>
	public enum UltraTimelineViewAction
	{
		/// <summary>
		/// Values are implicit, counted from 0 in declaration order. Inserting or reordering a
		/// member renumbers every later one.
		/// </summary>
		FirstVisibleOwner,
		LastVisibleOwner,
		PreviousVisibleOwner,
		NextVisibleOwner,
		PageUp,
		PageDown,
		SelectDateTimeRangeFirst,
		SelectDateTimeRangeLast,
		SelectDateTimeRangePrevious,
		SelectDateTimeRangeNext,
		SelectDateTimeRangePreviousFromActivity,
		SelectDateTimeRangeNextFromActivity,
		ExtendSelectedDateTimeRangeBackward,
		ExtendSelectedDateTimeRangeForward,
		ClearSelectedDateTimeRange,
		AutoCreateAppointment,
		LaunchAppointmentDialog,
		EnterEditMode,
		ExitEditModeSave,
		ExitEditModeCancel,
		DeleteSelectedAppointments,
		SelectNextActivity,
		SelectPreviousActivity,
		SelectFirstActivity,
		SelectLastActivity,
		ScrollHorizontalForward,
		ScrollHorizontalBackward,
		ScrollVerticalUp,
		ScrollVerticalDown,
	}
}
