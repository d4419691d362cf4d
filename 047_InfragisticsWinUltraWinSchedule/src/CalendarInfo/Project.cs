namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	using Infragistics.Shared;

	/// <summary>
	/// A project: a name, a start date and the tasks of the calendar info that belong to it.
	/// </summary>
	public partial class Project : KeyedSubObjectBase
	{
		private string name = string.Empty;
		private DateTime startDate;
		internal UltraCalendarInfo calendarInfo;

		/// <summary>Creates a project with the given key, name and start date.</summary>
		public Project( string key, string name, DateTime startDate ) : base( key )
		{
			this.name = name ?? string.Empty;
			this.startDate = startDate;
		}

		/// <summary>The project's name.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value ?? string.Empty; }
		}

		/// <summary>The day the project starts.</summary>
		public DateTime StartDate
		{
			get { return this.startDate; }
			set { this.startDate = value; }
		}

		/// <summary>The calendar info holding the project.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		/// <summary>
		/// The project's tasks in outline order (each task followed by its subtasks), as the Gantt
		/// view's rows show them.
		/// </summary>
		public System.Collections.Generic.List<Task> GetTasksInOutlineOrder( )
		{
			System.Collections.Generic.List<Task> list = new System.Collections.Generic.List<Task>( );

			if ( null != this.calendarInfo )
			{
				foreach ( Task task in this.calendarInfo.Tasks )
				{
					if ( task.Project == this )
						task.AddInOutlineOrder( list );
				}
			}

			return list;
		}

		/// <summary>Returns the name.</summary>
		public override string ToString( )
		{
			return this.name;
		}
	}

	/// <summary>
	/// The projects of a calendar info. The first is the unassigned project that takes tasks with
	/// no other.
	/// </summary>
	public class ProjectsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraCalendarInfo calendarInfo;

		internal ProjectsCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
			this.AddProject( new Project( "<Unassigned>", string.Empty, DateTime.Today ) );
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>Projects may be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The project at the given index.</summary>
		public Project this[ int index ]
		{
			get { return (Project)this.GetItem( index ); }
		}

		/// <summary>The project with the given key.</summary>
		public Project this[ string key ]
		{
			get { return (Project)this.GetItem( key ); }
		}

		/// <summary>The project that takes tasks with no other.</summary>
		public Project UnassignedProject
		{
			get { return this[ 0 ]; }
		}

		/// <summary>Adds a project with the given name starting on the given date; its key is a new id.</summary>
		public Project Add( string name, DateTime startDate )
		{
			return this.AddProject( new Project( Guid.NewGuid( ).ToString( ), name, startDate ) );
		}

		private Project AddProject( Project project )
		{
			project.calendarInfo = this.calendarInfo;
			this.InternalAdd( project );
			return project;
		}

		/// <summary>Removes every project but the unassigned one.</summary>
		public void Clear( )
		{
			Project unassigned = this.UnassignedProject;
			this.InternalClear( );
			this.InternalAdd( unassigned );
		}
	}
}
