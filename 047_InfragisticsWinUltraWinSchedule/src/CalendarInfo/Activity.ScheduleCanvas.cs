namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class Appointment
	{
		private AppointmentRecurrence recurrence;
		private Color barColor = Color.Empty;
		private object dataKey;

		/// <summary>The appointment's recurrence, or null when it does not recur (kept; the views show no occurrences yet).</summary>
		public AppointmentRecurrence Recurrence
		{
			get { return this.recurrence; }
			set { this.recurrence = value; this.OnChanged( ); }
		}

		/// <summary>The colour of the appointment's bar in the timeline (kept; the timeline draws no bar colour yet).</summary>
		public Color BarColor
		{
			get { return this.barColor; }
			set { this.barColor = value; this.OnChanged( ); }
		}

		/// <summary>The key of the appointment's row in a bound list.</summary>
		public object DataKey
		{
			get { return this.dataKey; }
			set { this.dataKey = value; }
		}
	}

	/// <summary>How an appointment recurs: its pattern and where its occurrences stop.</summary>
	public class AppointmentRecurrence
	{
		private RecurrencePatternFrequency patternFrequency = RecurrencePatternFrequency.Daily;
		private RecurrenceRangeLimit rangeLimit = RecurrenceRangeLimit.NoLimit;
		private int rangeMaxOccurrences = 1;

		/// <summary>How often the pattern repeats.</summary>
		public RecurrencePatternFrequency PatternFrequency
		{
			get { return this.patternFrequency; }
			set { this.patternFrequency = value; }
		}

		/// <summary>What ends the occurrences.</summary>
		public RecurrenceRangeLimit RangeLimit
		{
			get { return this.rangeLimit; }
			set { this.rangeLimit = value; }
		}

		/// <summary>The number of occurrences when the range limit is a count.</summary>
		public int RangeMaxOccurrences
		{
			get { return this.rangeMaxOccurrences; }
			set { this.rangeMaxOccurrences = value; }
		}
	}

	/// <summary>How often a recurrence pattern repeats.</summary>
	public enum RecurrencePatternFrequency
	{
		/// <summary>Every day or every few days.</summary>
		Daily,
		/// <summary>Every week or every few weeks.</summary>
		Weekly,
		/// <summary>Every month or every few months.</summary>
		Monthly,
		/// <summary>Every year.</summary>
		Yearly,
	}

	/// <summary>What ends the occurrences of a recurrence.</summary>
	public enum RecurrenceRangeLimit
	{
		/// <summary>They never end.</summary>
		NoLimit,
		/// <summary>They end after a number of occurrences.</summary>
		MaximumOccurrenceCount,
		/// <summary>They end on a date.</summary>
		EndDate,
	}

	public partial class OwnersCollection
	{
		/// <summary>Removes every owner but the unassigned one.</summary>
		internal void ClearOwners( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].CalendarInfo = null;
			this.InternalClear( );
		}
	}

	public partial class Project
	{
		/// <summary>The task on the given 1-based row of the project's outline (see <see cref="Task.RowNumber"/>), or null.</summary>
		public Task TaskFromRowNumber( int rowNumber )
		{
			List<Task> tasks = this.GetTasksInOutlineOrder( );
			return rowNumber >= 1 && rowNumber <= tasks.Count ? tasks[ rowNumber - 1 ] : null;
		}
	}

	public partial class Task
	{
		private TaskDependenciesCollection dependencies;

		/// <summary>The tasks this task depends on, with the kind of each link.</summary>
		public TaskDependenciesCollection Dependencies
		{
			get { return this.dependencies ?? ( this.dependencies = new TaskDependenciesCollection( this ) ); }
		}
	}

	/// <summary>How a task depends on its predecessor.</summary>
	public enum TaskDependencyType
	{
		/// <summary>The task starts when the predecessor finishes.</summary>
		FinishStart,
		/// <summary>The task starts when the predecessor starts.</summary>
		StartStart,
		/// <summary>The task finishes when the predecessor finishes.</summary>
		FinishFinish,
		/// <summary>The task finishes when the predecessor starts.</summary>
		StartFinish,
	}

	/// <summary>One link of a task to its predecessor.</summary>
	public class TaskDependency
	{
		private Task predecessor;
		private TaskDependencyType dependencyType;

		internal TaskDependency( Task predecessor, TaskDependencyType dependencyType )
		{
			this.predecessor = predecessor;
			this.dependencyType = dependencyType;
		}

		/// <summary>The task depended on.</summary>
		public Task Predecessor { get { return this.predecessor; } }

		/// <summary>The kind of link (kept; the predecessor is what the Gantt view and the task dialog use).</summary>
		public TaskDependencyType DependencyType { get { return this.dependencyType; } }
	}

	/// <summary>The links of a task to its predecessors; each predecessor is also one of the task's <see cref="Task.Predecessors"/>.</summary>
	public class TaskDependenciesCollection : List<TaskDependency>
	{
		private Task task;

		internal TaskDependenciesCollection( Task task )
		{
			this.task = task;
		}

		/// <summary>Makes the task depend on the predecessor in the given way.</summary>
		public TaskDependency Add( Task predecessor, TaskDependencyType dependencyType )
		{
			this.task.AddPredecessor( predecessor );

			TaskDependency dependency = new TaskDependency( predecessor, dependencyType );
			this.Add( dependency );
			return dependency;
		}
	}

	/// <summary>
	/// The dialog that edits an appointment, owned by the calendar info's <see cref="UltraCalendarInfo.DialogOwner"/>.
	/// </summary>
	public class AppointmentDialog : Form
	{
	}
}
