namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	/// <summary>
	/// A control that shows a timeline: its collections and managers reach the control through it.
	/// </summary>
	internal interface ITimelineControl
	{
		/// <summary>The schedule control that shows the timeline.</summary>
		UltraScheduleControlBase Control { get; }
	}
}
