using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// The task dialog's Predecessors page: the other tasks of the task's project, checked for those
	/// that must end before the task starts. The task itself, its subtasks and the tasks that already
	/// wait for it are not offered (they would make the task wait for itself).
	/// </summary>
	public class TaskDialogPredecessorsPage : TaskDialogPageControl
	{
		private CheckedListBox lstPredecessors;
		private List<Task> candidates = new List<Task>();

		/// <summary>Creates the page.</summary>
		public TaskDialogPredecessorsPage()
		{
			this.AddLabel( SR.GetString( "TaskDialog_lblPredecessors" ), 17, 10 );
			this.lstPredecessors = new CheckedListBox();
			this.lstPredecessors.Name = "lstPredecessors";
			this.lstPredecessors.CheckOnClick = true;
			this.lstPredecessors.Location = new Point( 17, 30 );
			this.lstPredecessors.Size = new Size( 596, 200 );
			this.Controls.Add( this.lstPredecessors );
		}

		/// <summary>The list of tasks.</summary>
		internal CheckedListBox PredecessorsList
		{
			get { return this.lstPredecessors; }
		}

		/// <summary>Lists the project's other tasks, checking the task's predecessors.</summary>
		protected override void InitializeFromTask( Task task )
		{
			Task self = this.Dialog.ExistingTask ?? task;
			this.candidates.Clear();
			this.lstPredecessors.Items.Clear();

			if ( null == this.Dialog.Project )
				return;

			foreach ( Task other in this.Dialog.Project.GetTasksInOutlineOrder() )
			{
				if ( other == self || other == task || IsWithin( other, self ) || WaitsFor( other, self ) )
					continue;

				this.candidates.Add( other );
				this.lstPredecessors.Items.Add( other.Name, task.Predecessors.Contains( other ) );
			}
		}

		/// <summary>Makes the task wait for the checked tasks only.</summary>
		internal override bool UpdateTask( out Exception exception )
		{
			exception = null;
			Task task = this.Dialog.CurrentTask;

			for ( int i = 0; i < this.candidates.Count; i++ )
			{
				if ( this.lstPredecessors.GetItemChecked( i ) )
					task.AddPredecessor( this.candidates[ i ] );
				else
					task.RemovePredecessor( this.candidates[ i ] );
			}

			return true;
		}

		// True when task is ancestor or ancestor's ancestor ... of other.
		private static bool IsWithin( Task other, Task task )
		{
			for ( Task parent = other.Parent; null != parent; parent = parent.Parent )
			{
				if ( parent == task )
					return true;
			}

			return false;
		}

		// True when other (or a task it waits for, or one of its subtasks) already waits for task.
		private static bool WaitsFor( Task other, Task task )
		{
			Stack<Task> stack = new Stack<Task>();
			List<Task> seen = new List<Task>();
			stack.Push( other );

			while ( stack.Count > 0 )
			{
				Task current = stack.Pop();
				if ( seen.Contains( current ) )
					continue;

				seen.Add( current );
				foreach ( Task pred in current.Predecessors )
				{
					if ( pred == task )
						return true;
					stack.Push( pred );
				}

				if ( current.HasTasks )
				{
					foreach ( Task child in current.Tasks )
						stack.Push( child );
				}
			}

			return false;
		}
	}
}
