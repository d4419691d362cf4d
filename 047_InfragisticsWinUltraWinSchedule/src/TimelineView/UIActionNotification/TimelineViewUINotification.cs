namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	/// <summary>
	/// The user-interface actions of a timeline view that its UI action notifier raises events for.
	/// </summary>
	public enum TimelineViewUINotification
	{
		/// <summary>A column is about to be resized.</summary>
		ColumnResizing,
		/// <summary>A column was resized.</summary>
		ColumnResized,
		/// <summary>A column is about to be auto-sized.</summary>
		ColumnAutoSizing,
		/// <summary>A column was auto-sized.</summary>
		ColumnAutoSized,
		/// <summary>The user scrolled the timeline.</summary>
		Scroll,
	}
}
