namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinSchedule.Timeline;

	/// <summary>
	/// The main element of the timeline view: the time header over the activity area.
	/// </summary>
	public class TimelineUIElement : ControlUIElementBase
	{
		/// <summary>Creates the main element of the view.</summary>
		public TimelineUIElement( UltraTimelineView view ) : base( view, view )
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

		/// <summary>Lays out the header and the activity area.</summary>
		protected override void PositionChildElements( )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			Rectangle rect = this.RectInsideBorders;
			int headerHeight = view.Metrics.HeaderHeight;
			int scrollBarHeight = view.Metrics.ScrollBarHeight;

			this.ChildElements.Clear( );

			TimelineHeaderUIElement header = new ColumnHeaderAreaUIElement( this );
			header.Rect = new Rectangle( rect.X, rect.Y, rect.Width, headerHeight );
			this.ChildElements.Add( header );

			ActivityAreaUIElement area = new ActivityAreaUIElement( this );
			area.Rect = new Rectangle( rect.X, rect.Y + headerHeight, rect.Width, rect.Height - headerHeight - scrollBarHeight );
			this.ChildElements.Add( area );

			TimelineScrollBarUIElement scrollBar = new TimelineScrollBarUIElement( this, view.ScrollManager.HScrollBarInfo );
			scrollBar.Rect = new Rectangle( rect.X, rect.Bottom - scrollBarHeight, rect.Width, scrollBarHeight );
			this.ChildElements.Add( scrollBar );
		}
	}

	/// <summary>
	/// The time header: a label at the start of each column of the axis.
	/// </summary>
	public class TimelineHeaderUIElement : UIElement
	{
		/// <summary>Creates the header.</summary>
		public TimelineHeaderUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The header's colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = SystemColors.Control;
			requestedProps &= ~AppearancePropFlags.BackColor;
		}

		/// <summary>The columns' labels: the time, or the date for intervals of a day or more.</summary>
		protected override void PositionChildElements( )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			Rectangle rect = this.Rect;
			bool days = view.PrimaryInterval.NormalSpan >= TimeSpan.FromDays( 1 );

			this.ChildElements.Clear( );

			for ( int x = 0; x < rect.Width; x += view.ColumnWidth )
			{
				DateTime time = view.TimeFromX( x );
				TextUIElement label = new TextUIElement( this, time.ToString( days ? "d" : "t", CultureInfo.CurrentCulture ) );
				label.Rect = new Rectangle( rect.X + x, rect.Y, view.ColumnWidth, rect.Height );
				label.TextHAlign = HAlign.Center;
				label.TextVAlign = VAlign.Middle;
				this.ChildElements.Add( label );
			}
		}

		/// <summary>Draws the column dividers.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			Rectangle rect = this.Rect;

			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
			{
				for ( int x = 0; x < rect.Width; x += view.ColumnWidth )
					drawParams.Graphics.DrawLine( pen, rect.X + x, rect.Y, rect.X + x, rect.Bottom );

				drawParams.Graphics.DrawLine( pen, rect.X, rect.Bottom - 1, rect.Right, rect.Bottom - 1 );
			}
		}
	}

	/// <summary>
	/// The area under the time header: the appointments in view along the axis, an appointment
	/// overlapping one before it in the next row down.
	/// </summary>
	public class ActivityAreaUIElement : UIElement
	{
		/// <summary>Creates the area.</summary>
		public ActivityAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Lays out the appointments in view.</summary>
		protected override void PositionChildElements( )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			Rectangle rect = this.Rect;
			int rowHeight = view.Metrics.ActivityHeight + 4;
			DateTime start = view.VisibleStart;
			DateTime end = view.VisibleEnd;
			List<DateTime> rowEnds = new List<DateTime>( );

			this.ChildElements.Clear( );

			foreach ( Appointment appt in view.CalendarInfo.GetAppointmentsInRange( start, end ) )
			{
				int row = rowEnds.FindIndex( delegate( DateTime rowEnd ) { return rowEnd <= appt.StartDateTime; } );
				if ( row < 0 )
				{
					row = rowEnds.Count;
					rowEnds.Add( appt.EndDateTime );
				}
				else
					rowEnds[ row ] = appt.EndDateTime;

				bool startVisible = appt.StartDateTime >= start;
				bool endVisible = appt.EndDateTime <= end;
				int x1 = rect.X + Math.Max( 0, view.XFromTime( appt.StartDateTime ) );
				int x2 = rect.X + Math.Min( rect.Width, view.XFromTime( appt.EndDateTime ) );

				TimelineAppointmentUIElement element = new TimelineAppointmentUIElement( this, appt, startVisible, endVisible );
				element.Rect = new Rectangle( x1, rect.Y + 2 + row * rowHeight, Math.Max( 4, x2 - x1 ), view.Metrics.ActivityHeight );
				this.ChildElements.Add( element );
			}
		}

		/// <summary>Draws the column dividers.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			Rectangle rect = this.Rect;

			using ( Pen pen = new Pen( SystemColors.ControlLight ) )
			{
				for ( int x = 0; x < rect.Width; x += view.ColumnWidth )
					drawParams.Graphics.DrawLine( pen, rect.X + x, rect.Y, rect.X + x, rect.Bottom );
			}
		}
	}

	/// <summary>
	/// An appointment on the timeline: its subject over the span of its times; clicking selects it.
	/// </summary>
	public class TimelineAppointmentUIElement : ActivityUIElementBase
	{
		/// <summary>Creates the element of the appointment.</summary>
		public TimelineAppointmentUIElement( ActivityAreaUIElement parent, Appointment appointment, bool startTimeVisible, bool endTimeVisible )
			: base( parent, appointment, startTimeVisible, endTimeVisible )
		{
			this.Initialize( appointment, startTimeVisible, endTimeVisible );
		}

		/// <summary>True when the view has the appointment selected.</summary>
		public override bool IsSelected
		{
			get { return this.TimelineView.SelectedActivities.Contains( this.Activity ); }
		}

		internal override AccessibleObject CreateAccessibleObjectInstance( )
		{
			return new ActivityAccessibleObjectBase( this ).AccessibleObject;
		}

		/// <summary>The appointment's colours: the selected appointment appearance when selected.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTimelineView view = this.TimelineView;

			if ( this.IsSelected )
			{
				view.CalendarLook.SelectedAppointmentAppearance.MergeData( ref appearance, ref requestedProps );
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Highlight;
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
				}
			}

			view.CalendarLook.AppointmentAppearance.MergeData( ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>The subject inside the borders.</summary>
		internal override void PositionChildElements( UltraTimelineView control, TimelineViewMetrics metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			TextUIElement text = ExtractElement( oldElements, typeof( TextUIElement ) ) as TextUIElement;
			string subject = ( (Appointment)this.Activity ).Subject;

			if ( null == text )
				text = new TextUIElement( this, subject );
			else
				text.Text = subject;

			text.Rect = rectInsideBorders;
			text.TextVAlign = VAlign.Middle;
			this.ChildElements.Add( text );
		}

		/// <summary>The time range of the appointment as the view shows it.</summary>
		public string DateTimeRangeText
		{
			get { return GetFormattedDateTimeRange( this.Activity ); }
		}

		/// <summary>A left click selects the appointment (with ctrl, adds it to the selection).</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.TimelineView.SelectActivity( this.Activity, ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
			return true;
		}
	}
}
