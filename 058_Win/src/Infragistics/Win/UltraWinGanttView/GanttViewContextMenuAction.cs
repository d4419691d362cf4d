namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// The actions of the Gantt view's context menu items, in the order the menu lists them.
	/// </summary>
	public enum GanttViewContextMenuAction
	{
		/// <summary>No action; no item has it.</summary>
		None,

		/// <summary>Inserts a new task above the task under the pointer.</summary>
		InsertTask,

		/// <summary>Makes the task a subtask of the task above it.</summary>
		IndentTask,

		/// <summary>Makes the task a sibling of its parent.</summary>
		OutdentTask,

		/// <summary>Adds a subtask to the task.</summary>
		AddSubTask,

		/// <summary>Removes the task.</summary>
		RemoveTask,

		/// <summary>Expands or collapses the task's subtasks.</summary>
		InvertTaskExpandedState,

		/// <summary>Opens the task dialog.</summary>
		ShowDialog,
	}
}
