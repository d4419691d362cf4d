namespace Infragistics.Win.UltraWinGanttView
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinSchedule;

	/// <summary>
	/// The main element of the Gantt view: the splitter right of the grid and the chart beyond it
	/// (the grid is a child control on the left).
	/// </summary>
	public class GanttViewUIElement : ControlUIElementBase
	{
		/// <summary>Creates the main element of the view.</summary>
		public GanttViewUIElement( UltraGanttView view ) : base( view, view )
		{
		}

		/// <summary>The back colour is the view's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.Control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>Lays out the splitter and the chart.</summary>
		protected override void PositionChildElements( )
		{
			UltraGanttView view = (UltraGanttView)this.Control;
			Rectangle rect = this.RectInsideBorders;
			int gridWidth = Math.Min( view.GridAreaWidth, rect.Width );

			this.ChildElements.Clear( );

			GanttSplitterUIElement splitter = new GanttSplitterUIElement( this );
			splitter.Rect = new Rectangle( rect.X + gridWidth, rect.Y, UltraGanttView.SplitterWidth, rect.Height );
			this.ChildElements.Add( splitter );

			int chartLeft = splitter.Rect.Right;
			GanttChartUIElement chart = new GanttChartUIElement( this );
			chart.Rect = new Rectangle( chartLeft, rect.Y, Math.Max( 0, rect.Right - chartLeft ), rect.Height );
			this.ChildElements.Add( chart );
		}
	}

	/// <summary>
	/// The splitter between the grid and the chart, in the view's splitter appearance.
	/// </summary>
	public class GanttSplitterUIElement : UIElement
	{
		/// <summary>Creates the splitter.</summary>
		public GanttSplitterUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The view's splitter appearance over the control colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceBase splitterAppearance = ( (UltraGanttView)this.Control ).VerticalSplitterAppearance;

			if ( null != splitterAppearance )
				splitterAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}

	/// <summary>
	/// The chart: a header of days over the task bars, each bar on its task's grid row from the
	/// task's start to its end.
	/// </summary>
	public class GanttChartUIElement : UIElement
	{
		/// <summary>Creates the chart.</summary>
		public GanttChartUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Lays out the day labels and the bars of the tasks whose rows are in view.</summary>
		protected override void PositionChildElements( )
		{
			UltraGanttView view = (UltraGanttView)this.Control;
			Rectangle rect = this.Rect;
			DateTime chartStart = view.ChartStart;

			this.ChildElements.Clear( );

			int headerBottom;
			view.GetTaskRowRect( null, out headerBottom );

			for ( int x = 0; x < rect.Width; x += view.DayWidth )
			{
				DateTime day = chartStart.AddDays( x / view.DayWidth );
				TextUIElement label = new TextUIElement( this, day.Day.ToString( CultureInfo.CurrentCulture ) );
				label.Rect = new Rectangle( rect.X + x, rect.Y, view.DayWidth, headerBottom - rect.Y );
				label.TextHAlign = HAlign.Center;
				label.TextVAlign = VAlign.Middle;
				this.ChildElements.Add( label );
			}

			foreach ( Task task in view.Project.GetTasksInOutlineOrder( ) )
			{
				int unused;
				Rectangle rowRect = view.GetTaskRowRect( task, out unused );

				if ( rowRect.IsEmpty )
					continue;

				int x1 = rect.X + view.XFromTime( task.StartDateTime );
				int x2 = rect.X + view.XFromTime( task.EndDateTime );
				int inset = task.IsSummary ? rowRect.Height / 3 : rowRect.Height / 5;
				Rectangle barRect = new Rectangle( x1, rowRect.Y + inset, Math.Max( 2, x2 - x1 ), Math.Max( 2, rowRect.Height - 2 * inset ) );

				if ( barRect.Right <= rect.X || barRect.X >= rect.Right )
					continue;

				TaskBarUIElement bar = new TaskBarUIElement( this, task );
				bar.Rect = Rectangle.Intersect( barRect, rect );
				this.ChildElements.Add( bar );
			}
		}

		/// <summary>Draws the day dividers and the header's bottom line.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraGanttView view = (UltraGanttView)this.Control;
			Rectangle rect = this.Rect;
			int headerBottom;
			view.GetTaskRowRect( null, out headerBottom );

			using ( Pen pen = new Pen( SystemColors.ControlLight ) )
			{
				for ( int x = 0; x < rect.Width; x += view.DayWidth )
					drawParams.Graphics.DrawLine( pen, rect.X + x, rect.Y, rect.X + x, rect.Bottom );

				drawParams.Graphics.DrawLine( pen, rect.X, headerBottom - 1, rect.Right, headerBottom - 1 );
			}
		}

		/// <summary>A right click off the bars opens the context menu with no task.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Right )
				return false;

			UltraGanttView view = (UltraGanttView)this.Control;
			view.ShowContextMenu( null, view, new Point( e.X, e.Y ) );
			return true;
		}
	}

	/// <summary>
	/// The bar of a task: a summary task's bar dark and thin, the others in the highlight colour.
	/// A click activates the task; a right click also opens the context menu for it.
	/// </summary>
	public class TaskBarUIElement : UIElement
	{
		private Task task;

		/// <summary>Creates the bar of the task.</summary>
		public TaskBarUIElement( UIElement parent, Task task ) : base( parent )
		{
			this.task = task;
		}

		/// <summary>The task the bar shows.</summary>
		public Task Task
		{
			get { return this.task; }
		}

		/// <summary>The task is the bar's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.task ) )
				return this.task;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The bar's colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = this.task.IsSummary ? SystemColors.ControlText : SystemColors.Highlight;
			appearance.BorderColor = SystemColors.ControlDarkDark;
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor );
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>Activates the task; a right click opens the context menu for it.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraGanttView view = (UltraGanttView)this.Control;

			if ( e.Button == MouseButtons.Left )
			{
				view.ActiveTask = this.task;
				return true;
			}

			if ( e.Button != MouseButtons.Right )
				return false;

			view.ActiveTask = this.task;
			view.ShowContextMenu( this.task, view, new Point( e.X, e.Y ) );
			return true;
		}
	}
}
