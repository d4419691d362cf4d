namespace Infragistics.Win.UltraWinGanttView
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGanttView.Grid;
	using Infragistics.Win.UltraWinGanttView.Internal;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinSchedule;

	/// <summary>
	/// The Gantt view: the tasks of a project of its calendar info, as rows of a grid on the left
	/// and as bars along the time axis of the chart on the right, a bar on the row of its task.
	/// A right click on a row or bar opens the context menu of the task.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraGanttView" )]
	public class UltraGanttView : UltraScheduleControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		internal const int SplitterWidth = 4;

		private UltraLicense license;
		private GanttViewUIElement controlElement;
		private GanttViewGrid grid;
		private Project project;
		private GanttViewGridSettings gridSettings;
		private GanttViewContextMenu contextMenu;
		private int gridAreaWidth = 300;
		private int dayWidth = 24;
		private TimeSpan defaultTaskDuration = TimeSpan.FromDays( 1 );
		private AppearanceBase verticalSplitterAppearance;
		private int verticalSplitterMinimumResizeWidth = 10;
		private bool initializing;
		private TimeSpanFormatInfo defaultTimeSpanFormatInfo;

		/// <summary>Raised before a task is added; set Cancel to refuse it.</summary>
		public event CancelEventHandler TaskAdding;

		/// <summary>Raised after a task was added.</summary>
		public event EventHandler TaskAdded;

		/// <summary>Raised before a task is removed; set Cancel to keep it.</summary>
		public event CancelEventHandler TaskDeleting;

		/// <summary>Raised after a task was removed.</summary>
		public event EventHandler<TaskDeletedEventArgs> TaskDeleted;

		/// <summary>Creates the Gantt view.</summary>
		public UltraGanttView( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraGanttView ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
			this.BackColor = SystemColors.Window;

			this.grid = new GanttViewGrid( this );
			this.grid.Layout += new LayoutEventHandler( this.OnGridLayout );
			this.Controls.Add( this.grid );
		}

		/// <summary>The licence the view got when it was made, or null.</summary>
		[Browsable( false )]
		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>The view's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new GanttViewUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The grid showing a row per task.</summary>
		[Browsable( false )]
		public GanttViewGrid Grid
		{
			get { return this.grid; }
		}

		/// <summary>The project whose tasks the view shows; the calendar info's unassigned project when none is set.</summary>
		public Project Project
		{
			get
			{
				if ( null != this.project )
					return this.project;

				return this.CalendarInfo.Projects.UnassignedProject;
			}
			set
			{
				this.project = value;
				this.RefreshTasks( );
			}
		}

		/// <summary>The grid side's settings.</summary>
		public GanttViewGridSettings GridSettings
		{
			get
			{
				if ( null == this.gridSettings )
					this.gridSettings = new GanttViewGridSettings( );

				return this.gridSettings;
			}
		}

		/// <summary>True when a grid setting differs from its default.</summary>
		protected internal bool ShouldSerializeGridSettings( )
		{
			return null != this.gridSettings && this.gridSettings.ShouldSerialize( );
		}

		/// <summary>The width of the grid side.</summary>
		public int GridAreaWidth
		{
			get { return this.gridAreaWidth; }
			set
			{
				this.gridAreaWidth = Math.Max( 0, value );
				this.PerformLayout( );
				this.DirtyControlElement( );
			}
		}

		/// <summary>The appearance of the splitter between the grid and the chart.</summary>
		public AppearanceBase VerticalSplitterAppearance
		{
			get { return this.verticalSplitterAppearance; }
			set { this.verticalSplitterAppearance = value; this.DirtyControlElement( ); }
		}

		/// <summary>The narrowest the grid side may be made.</summary>
		public int VerticalSplitterMinimumResizeWidth
		{
			get { return this.verticalSplitterMinimumResizeWidth; }
			set { this.verticalSplitterMinimumResizeWidth = value; }
		}

		/// <summary>The width of a day on the chart's time axis.</summary>
		public int DayWidth
		{
			get { return this.dayWidth; }
			set { this.dayWidth = Math.Max( 4, value ); this.DirtyControlElement( ); }
		}

		/// <summary>The duration of a task added through the view.</summary>
		public TimeSpan DefaultTaskDuration
		{
			get { return this.defaultTaskDuration; }
			set { this.defaultTaskDuration = value; }
		}

		/// <summary>True: tasks may be added through the view.</summary>
		public bool AllowAddNewResolved
		{
			get { return true; }
		}

		/// <summary>The task of the grid's active row.</summary>
		[Browsable( false )]
		public Task ActiveTask
		{
			get { return this.grid.TaskFromRow( this.grid.ActiveRow ); }
			set
			{
				UltraGridRow row = this.grid.RowFromTask( value );

				if ( null != row )
					row.Activate( );

				this.DirtyControlElement( );
			}
		}

		/// <summary>The date at the left edge of the chart: the project's start, or an earlier task's start.</summary>
		public DateTime ChartStart
		{
			get
			{
				DateTime start = this.Project.StartDate.Date;

				foreach ( Task task in this.Project.GetTasksInOutlineOrder( ) )
				{
					if ( task.StartDateTime.Date < start )
						start = task.StartDateTime.Date;
				}

				return start;
			}
		}

		/// <summary>The x of the time on the chart, from the chart's left edge.</summary>
		public int XFromTime( DateTime time )
		{
			return (int)Math.Round( ( time - this.ChartStart ).TotalDays * this.dayWidth );
		}

		/// <summary>What the user may do with the task: every task may be edited and removed.</summary>
		public ResolvedTaskSettings GetResolvedTaskSettings( Task task )
		{
			return new ResolvedTaskSettings( true, true );
		}

		/// <summary>True when the task's subtasks are shown.</summary>
		public bool GetTaskExpanded( Task task )
		{
			return task.Expanded;
		}

		/// <summary>
		/// Adds a task to the collection at the index (at the end for an index outside it), starting
		/// at the project's start for a root task or at the parent's start for a subtask, and
		/// activates its row when asked.
		/// </summary>
		internal Task CreateNewTask( TasksCollection parentCollection, int index, TimeSpan duration, bool activate )
		{
			DateTime start = parentCollection.IsRoot ? this.Project.StartDate : parentCollection.OwningTask.StartDateTime;
			string name = parentCollection.IsRoot ? SR.GetString( "NewTask_Text" ) : SR.GetString( "NewSubTask_Text" );
			Task task = parentCollection.Add( start, duration, name, this.Project );

			if ( index >= 0 && index < parentCollection.Count - 1 )
			{
				parentCollection.RemoveInternal( task );
				parentCollection.AddInternal( task, index );
				this.RefreshTasks( );
			}

			if ( activate )
				this.ActiveTask = task;

			return task;
		}

		/// <summary>Raises TaskAdding; true when a handler refused the task.</summary>
		internal bool RaiseTaskAdding( TasksCollection parentCollection )
		{
			CancelEventArgs e = new CancelEventArgs( );

			if ( null != this.TaskAdding )
				this.TaskAdding( this, e );

			return e.Cancel;
		}

		/// <summary>Raises TaskAdded.</summary>
		internal void RaiseTaskAdded( Task task )
		{
			if ( null != this.TaskAdded )
				this.TaskAdded( this, EventArgs.Empty );
		}

		/// <summary>Raises TaskDeleting; true when a handler kept the task.</summary>
		internal bool RaiseTaskDeleting( Task task )
		{
			CancelEventArgs e = new CancelEventArgs( );

			if ( null != this.TaskDeleting )
				this.TaskDeleting( this, e );

			return e.Cancel;
		}

		/// <summary>Raises TaskDeleted.</summary>
		protected internal virtual void OnTaskDeleted( TaskDeletedEventArgs e )
		{
			if ( null != this.TaskDeleted )
				this.TaskDeleted( this, e );
		}

		/// <summary>How durations are shown and read where nothing else is set: in days.</summary>
		[Browsable( false )]
		public TimeSpanFormatInfo DefaultTimeSpanFormatInfo
		{
			get
			{
				if ( null == this.defaultTimeSpanFormatInfo )
					this.defaultTimeSpanFormatInfo = new TimeSpanFormatInfo( );

				return this.defaultTimeSpanFormatInfo;
			}
		}

		/// <summary>The header text of the grid column showing the task field (the field's name when the grid has no such column).</summary>
		public string GetResolvedColumnHeaderText( TaskField field )
		{
			UltraGridColumn column = GanttViewUtilities.ColumnFromTaskField( this.grid, field );
			return null != column ? column.Header.Caption : field.ToString( );
		}

		/// <summary>
		/// Opens the task dialog for the task, or for a new root task when null (TaskAdding may refuse
		/// it). OK writes the edited fields back to the task (a new task is kept and TaskAdded raised);
		/// Cancel leaves the task as it was (a new task is removed again).
		/// </summary>
		internal void DisplayTaskDialog( Task task )
		{
			TasksCollection parentCollection = null != task ? task.ParentCollection : this.CalendarInfo.Tasks;

			if ( null == task && this.RaiseTaskAdding( parentCollection ) )
				return;

			using ( Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialog dialog = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialog( task, parentCollection, this ) )
			{
				Task newTask = null == task ? dialog.CurrentTask : null;
				Form owner = this.FindForm( );

				if ( null != owner )
					dialog.ShowDialog( owner );
				else
					dialog.ShowDialog( );

				Task edited = dialog.Task;

				if ( null != newTask )
				{
					if ( null == edited )
					{
						parentCollection.Remove( newTask );
						return;
					}

					this.RaiseTaskAdded( newTask );
					this.ActiveTask = newTask;
					return;
				}

				if ( null != edited )
					Task.InitializeFrom( edited, ref task, this.CalendarInfo );

				this.ActiveTask = task;
			}
		}

		/// <summary>The context menu of the view.</summary>
		internal GanttViewContextMenu GanttContextMenu
		{
			get
			{
				if ( null == this.contextMenu )
					this.contextMenu = new GanttViewContextMenu( this );

				return this.contextMenu;
			}
		}

		/// <summary>Opens the context menu for the task (null: no task under the pointer) at the point of the control.</summary>
		internal void ShowContextMenu( Task task, Control control, Point point )
		{
			GanttViewContextMenu menu = this.GanttContextMenu;

			menu.CacheControlContextMenuReference( control.ContextMenuStrip );
			menu.Initialize( task );
			menu.Show( control, point );
		}

		/// <summary>Shows the project's tasks again in the grid and the chart.</summary>
		private void RefreshTasks( )
		{
			if ( this.initializing )
				return;

			this.grid.RefreshTasks( );
			this.DirtyControlElement( );
		}

		/// <summary>The calendar info's tasks changed: the grid and chart show them again.</summary>
		protected override void OnCalendarInfoChanged( object sender, EventArgs e )
		{
			if ( null != this.grid )
				this.RefreshTasks( );
			else
				base.OnCalendarInfoChanged( sender, e );
		}

		/// <summary>The grid takes the left side, up to the splitter.</summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );

			this.grid.Bounds = new Rectangle( 0, 0, Math.Min( this.gridAreaWidth, this.ClientSize.Width ), this.ClientSize.Height );
		}

		// The rows moved in the grid: the bars follow them.
		private void OnGridLayout( object sender, LayoutEventArgs e )
		{
			this.DirtyControlElement( );
		}

		/// <summary>
		/// The row rectangle of the task in the view's coordinates, from the grid's row element
		/// (empty when the row is not in view), and the bottom of the grid's headers.
		/// </summary>
		internal Rectangle GetTaskRowRect( Task task, out int headerBottom )
		{
			UltraGridRow row = this.grid.RowFromTask( task );
			UIElement gridElement = this.grid.DisplayLayoutUIElement;
			Rectangle found = Rectangle.Empty;
			int firstRowTop = int.MaxValue;

			gridElement.VerifyChildElements( true );

			System.Collections.Generic.Stack<UIElement> stack = new System.Collections.Generic.Stack<UIElement>( );
			stack.Push( gridElement );

			while ( stack.Count > 0 )
			{
				UIElement element = stack.Pop( );
				RowUIElement rowElement = element as RowUIElement;

				if ( null != rowElement )
				{
					firstRowTop = Math.Min( firstRowTop, rowElement.Rect.Top );

					if ( null != row && rowElement.Row == row )
					{
						found = rowElement.Rect;
						found.Offset( this.grid.Location );
					}

					continue;
				}

				foreach ( UIElement child in element.ChildElements )
					stack.Push( child );
			}

			headerBottom = this.grid.Top + ( firstRowTop == int.MaxValue ? this.Font.Height + 6 : firstRowTop );
			return found;
		}

		/// <summary>Defers showing the tasks until the initialization ends.</summary>
		void ISupportInitialize.BeginInit( )
		{
			this.initializing = true;
		}

		/// <summary>Shows the tasks set up during the initialization.</summary>
		void ISupportInitialize.EndInit( )
		{
			this.initializing = false;
			this.RefreshTasks( );
		}

		/// <summary>Frees the context menu.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.contextMenu )
			{
				this.contextMenu.Dispose( );
				this.contextMenu = null;
			}

			base.Dispose( disposing );
		}
	}
}
