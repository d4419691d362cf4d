namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinEditors;

	/// <summary>
	/// The fields of a task the task dialog and the Gantt view's grid edit.
	/// </summary>
	public enum TaskField
	{
		/// <summary>The task's name.</summary>
		Name,

		/// <summary>The task's start.</summary>
		Start,

		/// <summary>The task's duration.</summary>
		Duration,
	}

	/// <summary>
	/// A task of a project: a name, a start and a duration, subtasks and the tasks it depends on.
	/// A task with subtasks is a summary task; it runs from its subtasks' first start to their last end.
	/// </summary>
	public partial class Task : SubObjectBase
	{
		private string name = string.Empty;
		private DateTime startDateTime;
		private TimeSpan duration;
		private Project project;
		private TasksCollection tasks;
		internal TasksCollection parentCollection;
		private List<Task> predecessors = new List<Task>( );
		private bool expanded = true;
		private TimeSpanFormat durationFormat = TimeSpanFormat.Days;
		private string notes = string.Empty;
		private List<Owner> resources = new List<Owner>( );

		internal Task( TasksCollection parentCollection, string name, DateTime startDateTime, TimeSpan duration, Project project )
		{
			this.parentCollection = parentCollection;
			this.name = name ?? string.Empty;
			this.startDateTime = startDateTime;
			this.duration = duration;
			this.project = project;
		}

		/// <summary>
		/// A copy of the task (its name, start moved by startOffset, duration, notes, resources and
		/// predecessors) for the collection, not added to it, as the task dialog edits it.
		/// </summary>
		internal Task( Task source, TasksCollection parentCollection, Project project, TimeSpan startOffset )
			: this( parentCollection, source.Name, source.StartDateTime + startOffset, source.Duration, project )
		{
			this.durationFormat = source.durationFormat;
			this.notes = source.notes;
			this.resources.AddRange( source.resources );
			this.predecessors.AddRange( source.predecessors );
		}

		/// <summary>
		/// Gives target the fields of source (its name, start, duration and format, notes, resources,
		/// predecessors and, where target has none, project); a null target becomes a copy of source
		/// in source's collection. Nothing is done for a null source.
		/// </summary>
		internal static void InitializeFrom( Task source, ref Task target, UltraCalendarInfo calendarInfo )
		{
			if ( null == source )
				return;

			if ( null == target )
			{
				target = new Task( source, source.parentCollection, source.project, TimeSpan.Zero );
				return;
			}

			if ( null == target.project )
				target.project = source.project;
			if ( null == target.parentCollection )
				target.parentCollection = source.parentCollection;

			target.name = source.name;
			target.durationFormat = source.durationFormat;
			target.notes = source.notes;
			target.resources = new List<Owner>( source.resources );
			target.predecessors = new List<Task>( source.predecessors );

			// A summary task's start and duration follow its subtasks.
			if ( ! target.IsSummary )
			{
				target.startDateTime = source.IsSummary ? source.StartDateTime : source.startDateTime;
				target.duration = source.Duration;
			}

			target.OnChanged( );
		}

		/// <summary>The task's name.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value ?? string.Empty; this.OnChanged( ); }
		}

		/// <summary>The task's start; a summary task starts with its first subtask.</summary>
		public DateTime StartDateTime
		{
			get
			{
				if ( this.IsSummary )
				{
					DateTime start = DateTime.MaxValue;

					foreach ( Task child in this.tasks )
					{
						if ( child.StartDateTime < start )
							start = child.StartDateTime;
					}

					return start;
				}

				// A task starts no earlier than the ends of the tasks it depends on, but for its
				// own summary tasks (indented under a task it depends on), which span it.
				DateTime earliest = this.startDateTime;

				foreach ( Task pred in this.predecessors )
				{
					if ( this.HasAncestor( pred ) )
						continue;

					if ( pred.EndDateTime > earliest )
						earliest = pred.EndDateTime;
				}

				return earliest;
			}
			set { this.startDateTime = value; this.OnChanged( ); }
		}

		/// <summary>The task's duration; a summary task lasts until its last subtask ends.</summary>
		public TimeSpan Duration
		{
			get
			{
				if ( this.IsSummary )
				{
					DateTime end = DateTime.MinValue;

					foreach ( Task child in this.tasks )
					{
						if ( child.EndDateTime > end )
							end = child.EndDateTime;
					}

					return end - this.StartDateTime;
				}

				return this.duration;
			}
			set
			{
				if ( value < TimeSpan.Zero )
					throw new ArgumentOutOfRangeException( "Duration" );

				this.duration = value;
				this.OnChanged( );
			}
		}

		/// <summary>The unit the task's duration is shown in.</summary>
		public TimeSpanFormat DurationFormat
		{
			get { return this.durationFormat; }
			set { this.durationFormat = value; this.OnChanged( ); }
		}

		/// <summary>Sets the duration and the unit it is shown in; a negative duration is refused with a TaskException.</summary>
		public void SetDuration( TimeSpan duration, TimeSpanFormat format )
		{
			if ( duration < TimeSpan.Zero )
				throw new TaskException( SR.GetString( "Task_Error_NegativeDuration" ) );

			this.durationFormat = format;
			this.Duration = duration;
		}

		/// <summary>The task's notes.</summary>
		public string Notes
		{
			get { return this.notes; }
			set { this.notes = value ?? string.Empty; this.OnChanged( ); }
		}

		/// <summary>The owners (the calendar info's people and things) the task is assigned to.</summary>
		public IList<Owner> Resources
		{
			get { return this.resources.AsReadOnly( ); }
		}

		/// <summary>Assigns the task to the owner.</summary>
		public void AddResource( Owner owner )
		{
			if ( null == owner || this.resources.Contains( owner ) )
				return;

			this.resources.Add( owner );
			this.OnChanged( );
		}

		/// <summary>Takes the owner off the task.</summary>
		public void RemoveResource( Owner owner )
		{
			if ( this.resources.Remove( owner ) )
				this.OnChanged( );
		}

		/// <summary>The end of the task.</summary>
		public DateTime EndDateTime
		{
			get { return this.StartDateTime + this.Duration; }
		}

		/// <summary>The project the task belongs to.</summary>
		public Project Project
		{
			get { return this.project; }
		}

		/// <summary>The calendar info holding the task.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return null != this.parentCollection ? this.parentCollection.CalendarInfo : null; }
		}

		/// <summary>The task's subtasks.</summary>
		public TasksCollection Tasks
		{
			get
			{
				if ( null == this.tasks )
					this.tasks = new TasksCollection( this.CalendarInfo, this );

				return this.tasks;
			}
		}

		/// <summary>True when the task has subtasks.</summary>
		public bool HasTasks
		{
			get { return null != this.tasks && this.tasks.Count > 0; }
		}

		/// <summary>True when the task is a summary of its subtasks.</summary>
		public bool IsSummary
		{
			get { return this.HasTasks; }
		}

		/// <summary>True when the Gantt view shows the task's subtasks.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set { this.expanded = value; this.OnChanged( ); }
		}

		/// <summary>The collection holding the task: the calendar info's, or its parent task's.</summary>
		public TasksCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The parent task, or null for a root task.</summary>
		public Task Parent
		{
			get { return null != this.parentCollection ? this.parentCollection.ParentTask : null; }
		}

		/// <summary>The tasks that must end before this one starts.</summary>
		public IList<Task> Predecessors
		{
			get { return this.predecessors.AsReadOnly( ); }
		}

		private bool HasAncestor( Task task )
		{
			for ( Task parent = this.Parent; null != parent; parent = parent.Parent )
			{
				if ( parent == task )
					return true;
			}

			return false;
		}

		/// <summary>Makes the task start after the given task ends.</summary>
		public void AddPredecessor( Task task )
		{
			if ( task == this || this.predecessors.Contains( task ) )
				return;

			this.predecessors.Add( task );
			this.OnChanged( );
		}

		/// <summary>Lets the task start without waiting for the given task.</summary>
		public void RemovePredecessor( Task task )
		{
			if ( this.predecessors.Remove( task ) )
				this.OnChanged( );
		}

		/// <summary>
		/// True when the task can be indented (it has a sibling above it to become its parent) or,
		/// for outdent, when it has a parent.
		/// </summary>
		public bool CanIndent
		{
			get { return null != this.parentCollection && this.parentCollection.IndexOf( this ) > 0; }
		}

		/// <summary>True when the task has a parent to move out of.</summary>
		public bool CanOutdent
		{
			get { return null != this.Parent; }
		}

		/// <summary>Makes the task a subtask of the sibling above it.</summary>
		public void Indent( )
		{
			if ( ! this.CanIndent )
				return;

			TasksCollection oldCollection = this.parentCollection;
			Task newParent = oldCollection[ oldCollection.IndexOf( this ) - 1 ];
			oldCollection.RemoveInternal( this );
			newParent.Tasks.AddInternal( this, -1 );
			this.OnChanged( );
		}

		/// <summary>Makes the task a sibling of its parent, right below it.</summary>
		public void Outdent( )
		{
			if ( ! this.CanOutdent )
				return;

			Task parent = this.Parent;
			this.parentCollection.RemoveInternal( this );
			parent.parentCollection.AddInternal( this, parent.parentCollection.IndexOf( parent ) + 1 );
			this.OnChanged( );
		}

		/// <summary>
		/// Whether the task can be indented and outdented, how deep it is nested (0 for a root
		/// task) and the calendar info holding it, as the Gantt view's context menu asks.
		/// </summary>
		internal void CanIndentOutdentHelper( out bool canIndent, out bool canOutdent, out int nestingLevel, out UltraCalendarInfo calendarInfo )
		{
			canIndent = this.CanIndent;
			canOutdent = this.CanOutdent;
			calendarInfo = this.CalendarInfo;
			nestingLevel = 0;

			for ( Task parent = this.Parent; null != parent; parent = parent.Parent )
				nestingLevel++;
		}

		/// <summary>
		/// The task's 1-based row in its project's outline (each task followed by its expanded
		/// subtasks), as the Gantt view's grid shows the rows; 0 when the task is not shown.
		/// </summary>
		public int RowNumber
		{
			get { return null != this.project ? this.project.GetTasksInOutlineOrder( ).IndexOf( this ) + 1 : 0; }
		}

		internal void AddInOutlineOrder( List<Task> list )
		{
			list.Add( this );

			if ( this.HasTasks && this.expanded )
			{
				foreach ( Task child in this.tasks )
					child.AddInOutlineOrder( list );
			}
		}

		private void OnChanged( )
		{
			UltraCalendarInfo info = this.CalendarInfo;

			if ( null != info )
				info.OnChanged( );
		}

		/// <summary>Returns the name.</summary>
		public override string ToString( )
		{
			return this.name;
		}
	}

	/// <summary>A change a task refuses, with the reason.</summary>
	public class TaskException : Exception
	{
		/// <summary>Creates the exception with the reason.</summary>
		public TaskException( string message ) : base( message )
		{
		}
	}

	/// <summary>
	/// Tasks: the root tasks of a calendar info, or the subtasks of a task.
	/// </summary>
	public class TasksCollection : SubObjectsCollectionBase
	{
		private UltraCalendarInfo calendarInfo;
		private Task parentTask;

		internal TasksCollection( UltraCalendarInfo calendarInfo, Task parentTask )
		{
			this.calendarInfo = calendarInfo;
			this.parentTask = parentTask;
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 8; }
		}

		/// <summary>Tasks may be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The calendar info holding the tasks.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		/// <summary>The task whose subtasks these are, or null.</summary>
		public Task ParentTask
		{
			get { return this.parentTask; }
		}

		/// <summary>True for the calendar info's root tasks, false for a task's subtasks.</summary>
		public bool IsRoot
		{
			get { return null == this.parentTask; }
		}

		/// <summary>The task whose subtasks these are, or null for the root tasks.</summary>
		public Task OwningTask
		{
			get { return this.parentTask; }
		}

		/// <summary>The task at the given index.</summary>
		public Task this[ int index ]
		{
			get { return (Task)this.GetItem( index ); }
		}

		/// <summary>
		/// Adds a task starting at the given time, lasting the given time, in the given project (for
		/// subtasks, the parent's project); a null project is the unassigned project.
		/// </summary>
		public Task Add( DateTime startDateTime, TimeSpan duration, string name, Project project )
		{
			if ( null != this.parentTask )
				project = this.parentTask.Project;
			else if ( null == project )
				project = this.calendarInfo.Projects.UnassignedProject;

			Task task = new Task( this, name, startDateTime, TimeSpan.Zero, project );
			task.Duration = duration;
			this.AddInternal( task, -1 );

			if ( null != this.calendarInfo )
				this.calendarInfo.OnChanged( );

			return task;
		}

		/// <summary>Adds a task in the owning task's project (for root tasks, the unassigned project).</summary>
		public Task Add( DateTime startDateTime, TimeSpan duration, string name )
		{
			return this.Add( startDateTime, duration, name, null );
		}

		internal void AddInternal( Task task, int index )
		{
			task.parentCollection = this;

			if ( index < 0 || index >= this.Count )
				this.InternalAdd( task );
			else
				this.InternalInsert( index, task );
		}

		internal void RemoveInternal( Task task )
		{
			this.InternalRemove( task );
			task.parentCollection = null;
		}

		/// <summary>Removes the task.</summary>
		public void Remove( Task task )
		{
			this.RemoveInternal( task );

			if ( null != this.calendarInfo )
				this.calendarInfo.OnChanged( );
		}

		/// <summary>Removes every task.</summary>
		public void Clear( )
		{
			this.InternalClear( );

			if ( null != this.calendarInfo )
				this.calendarInfo.OnChanged( );
		}
	}
}
