namespace Infragistics.Win.UltraWinGanttView
{
	using System;

	/// <summary>
	/// The arguments of the Gantt view's TaskDeleted event, raised after a task was removed.
	/// </summary>
	public class TaskDeletedEventArgs : EventArgs
	{
	}
}
