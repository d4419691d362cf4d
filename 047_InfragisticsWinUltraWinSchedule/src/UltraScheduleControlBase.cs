namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The base class of the schedule controls (day, week, month and timeline views), as their
	/// parts refer to it through <see cref="Timeline.ITimelineControl.Control"/>.
	/// </summary>
	public abstract class UltraScheduleControlBase : UltraControlBase
	{
	}
}
