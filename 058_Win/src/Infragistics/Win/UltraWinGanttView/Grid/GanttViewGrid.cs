namespace Infragistics.Win.UltraWinGanttView.Grid
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinSchedule;

	/// <summary>
	/// The grid side of the Gantt view: a row per task of the view's project in outline order
	/// (each task followed by its expanded subtasks), with the task's name (indented by its
	/// nesting), start, duration and finish.
	/// </summary>
	public class GanttViewGrid : UltraGrid
	{
		private const int NestingIndent = 12;

		private UltraGanttView ganttView;
		private List<Task> tasks = new List<Task>( );
		private TimeSpanEditor timeSpanEditor;

		internal GanttViewGrid( UltraGanttView ganttView )
		{
			this.ganttView = ganttView;
		}

		/// <summary>The Gantt view the grid belongs to.</summary>
		public UltraGanttView GanttView
		{
			get { return this.ganttView; }
		}

		/// <summary>
		/// The editor of the Duration column: durations shown and typed in the Gantt view's default
		/// format ("2 days").
		/// </summary>
		public TimeSpanEditor TimeSpanEditor
		{
			get
			{
				if ( null == this.timeSpanEditor )
				{
					TimeSpanEditorDefaultOwner owner = new TimeSpanEditorDefaultOwner( this );
					this.timeSpanEditor = new TimeSpanEditor( owner );
					this.timeSpanEditor.FormatInfo.InitializeFrom( this.ganttView.DefaultTimeSpanFormatInfo );
					owner.editor = this.timeSpanEditor;
				}

				return this.timeSpanEditor;
			}
		}

		/// <summary>The task a row shows, or null.</summary>
		public Task TaskFromRow( UltraGridRow row )
		{
			GanttViewGridTaskRow taskRow = null != row ? row.ListObject as GanttViewGridTaskRow : null;
			return null != taskRow ? taskRow.Task : null;
		}

		/// <summary>The row showing the task, or null.</summary>
		public UltraGridRow RowFromTask( Task task )
		{
			int index = this.tasks.IndexOf( task );
			return index >= 0 && index < this.Rows.Count ? this.Rows[ index ] : null;
		}

		/// <summary>Shows the tasks of the view's project again, keeping the active task active.</summary>
		internal void RefreshTasks( )
		{
			Task activeTask = this.TaskFromRow( this.ActiveRow );
			Project project = this.ganttView.Project;

			this.tasks = null != project ? project.GetTasksInOutlineOrder( ) : new List<Task>( );

			List<GanttViewGridTaskRow> rows = new List<GanttViewGridTaskRow>( this.tasks.Count );
			foreach ( Task task in this.tasks )
				rows.Add( new GanttViewGridTaskRow( task ) );

			this.DataSource = rows;

			UltraGridRow activeRow = this.RowFromTask( activeTask );
			if ( null != activeRow )
				activeRow.Activate( );
		}

		/// <summary>The Duration column gets the time-span editor whenever the grid makes its layout (it binds again on getting its binding context).</summary>
		protected internal override void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			UltraGridColumn durationColumn = Infragistics.Win.UltraWinGanttView.Internal.GanttViewUtilities.ColumnFromTaskField( this, TaskField.Duration );
			if ( null != durationColumn && null == durationColumn.Editor )
				durationColumn.Editor = this.TimeSpanEditor;

			base.FireInitializeLayout( e );
		}

		/// <summary>The name cells are indented by the task's nesting.</summary>
		internal override int GetCellTextIndent( UltraGridCell cell )
		{
			Task task = this.TaskFromRow( cell.Row );

			if ( null == task || cell.Column.Key != "Name" )
				return 0;

			bool canIndent, canOutdent;
			int nestingLevel;
			UltraCalendarInfo calendarInfo;
			task.CanIndentOutdentHelper( out canIndent, out canOutdent, out nestingLevel, out calendarInfo );

			return nestingLevel * NestingIndent;
		}

		/// <summary>A right click on a row activates it and opens the view's context menu for its task.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Right )
			{
				base.OnMouseDown( e );
				return;
			}

			UIElement element = this.DisplayLayoutUIElement.ElementFromPoint( new Point( e.X, e.Y ) );
			UltraGridRow row = null != element ? element.GetContext( typeof( UltraGridRow ), true ) as UltraGridRow : null;
			Task task = this.TaskFromRow( row );

			if ( null != row )
				row.Activate( );

			this.ganttView.ShowContextMenu( task, this, new Point( e.X, e.Y ) );
		}

		/// <summary>
		/// The default owner of the grid's time-span editor: it tells the format durations are shown
		/// in to those (like the task dialog) that show durations as the grid does.
		/// </summary>
		public class TimeSpanEditorDefaultOwner : EmbeddableEditorOwnerBase
		{
			private GanttViewGrid grid;
			internal TimeSpanEditor editor;

			internal TimeSpanEditorDefaultOwner( GanttViewGrid grid )
			{
				this.grid = grid;
			}

			/// <summary>No value of its own.</summary>
			public override object GetValue( object ownerContext )
			{
				return null;
			}

			/// <summary>The grid.</summary>
			public override Control GetControl( object ownerContext )
			{
				return this.grid;
			}

			/// <summary>The time-span editor it owns.</summary>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.editor;
			}

			/// <summary>The format of the owner's time-span editor; defaultFormatInfo when it has none.</summary>
			public static TimeSpanFormatInfo GetResolvedTimeSpanFormatInfo( EmbeddableEditorOwnerBase owner, TimeSpanFormatInfo defaultFormatInfo )
			{
				TimeSpanEditor editor = null != owner ? owner.GetEditor( null ) as TimeSpanEditor : null;
				return null != editor ? editor.FormatInfo : defaultFormatInfo;
			}
		}
	}

	/// <summary>
	/// A row of the Gantt view's grid: the task's fields, edits written to the task.
	/// </summary>
	public class GanttViewGridTaskRow
	{
		private Task task;

		internal GanttViewGridTaskRow( Task task )
		{
			this.task = task;
		}

		internal Task Task
		{
			get { return this.task; }
		}

		/// <summary>The task's name.</summary>
		public string Name
		{
			get { return this.task.Name; }
			set { this.task.Name = value; }
		}

		/// <summary>The task's start.</summary>
		public DateTime Start
		{
			get { return this.task.StartDateTime; }
			set { this.task.StartDateTime = value; }
		}

		/// <summary>The task's duration.</summary>
		public TimeSpan Duration
		{
			get { return this.task.Duration; }
			set { this.task.Duration = value; }
		}

		/// <summary>The task's end.</summary>
		public DateTime Finish
		{
			get { return this.task.EndDateTime; }
		}
	}
}
