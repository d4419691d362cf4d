namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.DayView;

	/// <summary>
	/// The day view: the visible days side by side, each a column of time slots with the day's
	/// timed appointments placed at their times, under an all-day area holding the all-day and
	/// multi-day appointments. Dragging over time slots selects a time range, typing there creates an
	/// appointment over it; an appointment is dragged to another time or day, and Delete removes
	/// the selected appointments from the calendar info.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraDayView" )]
	public partial class UltraDayView
	{
		#region Member Variables

		private UltraLicense license;
		private DayViewUIElement controlElement;
		private DateTime firstVisibleDay = DateTime.Today;
		private int visibleDayCount = 1;
		private int timeSlotMinutes = 30;
		private int topTimeSlot = 16;
		private DateTime selectionAnchor = DateTime.MinValue;
		private SelectedTimeSlotRange selectedTimeSlotRange;
		private List<Appointment> selectedAppointments = new List<Appointment>( );
		private Appointment appointmentBeingCreated;
		private DayViewEventManager eventManager;
		private UltraDayViewKeyActionMappings keyActionMappings;

		#endregion //Member Variables

		#region Constructor

		/// <summary>Creates the day view.</summary>
		public UltraDayView( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraDayView ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			this.BackColor = SystemColors.Window;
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
					this.controlElement = new DayViewUIElement( this );

				return this.controlElement;
			}
		}

		#endregion //Constructor

		#region Properties

		/// <summary>The first day shown.</summary>
		public DateTime FirstVisibleDay
		{
			get { return this.firstVisibleDay; }
			set { this.firstVisibleDay = value.Date; this.DirtyControlElement( ); }
		}

		/// <summary>The number of days shown side by side.</summary>
		public int VisibleDayCount
		{
			get { return this.visibleDayCount; }
			set { this.visibleDayCount = Math.Max( 1, value ); this.DirtyControlElement( ); }
		}

		/// <summary>The length of a time slot in minutes.</summary>
		public int TimeSlotMinutes
		{
			get { return this.timeSlotMinutes; }
			set { this.timeSlotMinutes = Math.Max( 5, Math.Min( 60, value ) ); this.DirtyControlElement( ); }
		}

		/// <summary>The number of time slots in a day.</summary>
		internal int TimeSlotsPerDay
		{
			get { return 24 * 60 / this.timeSlotMinutes; }
		}

		/// <summary>The index of the first time slot shown (slot 16 of half hours is 8:00).</summary>
		public int TopTimeSlot
		{
			get { return this.topTimeSlot; }
			set { this.topTimeSlot = Math.Max( 0, Math.Min( this.TimeSlotsPerDay - 1, value ) ); this.DirtyControlElement( ); }
		}

		/// <summary>The height of a time slot, from the font.</summary>
		internal int TimeSlotHeight
		{
			get { return this.Font.Height + 6; }
		}

		/// <summary>The selected time range, or null when no time slot is selected.</summary>
		public SelectedTimeSlotRange SelectedTimeSlotRange
		{
			get { return this.selectedTimeSlotRange; }
		}

		/// <summary>The selected appointments.</summary>
		public IList<Appointment> SelectedAppointments
		{
			get { return this.selectedAppointments.AsReadOnly( ); }
		}

		/// <summary>True when the appointment is selected.</summary>
		internal bool IsAppointmentSelected( Appointment appointment )
		{
			return this.selectedAppointments.Contains( appointment );
		}

		/// <summary>Enables and disables the view's events.</summary>
		[Browsable( false )]
		public DayViewEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new DayViewEventManager( this );

				return this.eventManager;
			}
		}

		#endregion //Properties

		#region Events

		/// <summary>Raised before the selected time range changes; cancelling keeps the old range.</summary>
		public event EventHandler<BeforeTimeSlotSelectionChangedEventArgs> BeforeTimeSlotSelectionChanged;

		/// <summary>Raised after the selected time range changed.</summary>
		public event EventHandler<EventArgs> AfterTimeSlotSelectionChanged;

		/// <summary>Raised before appointments are moved by a drag; cancelling leaves them.</summary>
		public event EventHandler<CancelableAppointmentsEventArgs> BeforeAppointmentsMoved;

		/// <summary>Raised after appointments were moved by a drag.</summary>
		public event EventHandler<AfterAppointmentsMovedEventArgs> AfterAppointmentsMoved;

		/// <summary>Raised when a drag of appointments ends, moved or not.</summary>
		public event EventHandler<AppointmentsDragCompleteEventArgs> AppointmentsDragComplete;

		/// <summary>Raised before the selected appointments are deleted; cancelling keeps them.</summary>
		public event EventHandler<BeforeAppointmentsDeletedEventArgs> BeforeAppointmentsDeleted;

		/// <summary>Raised before an appointment typed over the selected time range is added; cancelling drops it.</summary>
		public event EventHandler<CancelableAppointmentEventArgs> BeforeAppointmentCreated;

		/// <summary>Raised after an appointment typed over the selected time range was added.</summary>
		public event AppointmentEventHandler AfterAppointmentCreated;

		/// <summary>Raised before the view performs a key action; cancelling skips it.</summary>
		public event EventHandler<BeforeDayViewPerformActionEventArgs> BeforePerformAction;

		/// <summary>Raised after the view performed a key action.</summary>
		public event EventHandler<AfterDayViewPerformActionEventArgs> AfterPerformAction;

		/// <summary>Raised before the time slots scroll; cancelling keeps them.</summary>
		public event EventHandler<BeforeDayViewScrollEventArgs> BeforeDayViewScroll;

		/// <summary>Raised after the time slots scrolled.</summary>
		public event EventHandler<AfterDayViewScrollEventArgs> AfterDayViewScroll;

		// Raises the event when the event manager has it enabled, marking it in progress meanwhile.
		private void FireEvent<T>( DayViewEventIds id, EventHandler<T> handler, T e ) where T : EventArgs
		{
			if ( null == handler || ! this.EventManager.CanFireEvent( id ) )
				return;

			this.EventManager.IncrementInProgress( id );
			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		#endregion //Events

		#region Selection

		/// <summary>Starts a time-slot selection at the slot (or, with shift, extends it to the slot).</summary>
		internal void SelectTimeSlot( DateTime slotStart, bool extend )
		{
			this.EndAppointmentCreation( false );
			this.ClearSelectedAppointments( );

			if ( ! extend || this.selectionAnchor == DateTime.MinValue )
				this.selectionAnchor = slotStart;

			DateTime first = slotStart < this.selectionAnchor ? slotStart : this.selectionAnchor;
			DateTime last = slotStart < this.selectionAnchor ? this.selectionAnchor : slotStart;

			// A range stays within the anchor's day.
			if ( first.Date != this.selectionAnchor.Date )
				first = this.selectionAnchor.Date;
			if ( last.Date != this.selectionAnchor.Date )
				last = this.selectionAnchor.Date.AddMinutes( 24 * 60 - this.timeSlotMinutes );

			SelectedTimeSlotRange newRange = new SelectedTimeSlotRange( first, last.AddMinutes( this.timeSlotMinutes ) );
			SelectedTimeSlotRange oldRange = this.selectedTimeSlotRange;

			if ( null != oldRange && oldRange.StartDateTime == newRange.StartDateTime && oldRange.EndDateTime == newRange.EndDateTime )
				return;

			BeforeTimeSlotSelectionChangedEventArgs before = new BeforeTimeSlotSelectionChangedEventArgs( oldRange, newRange );
			this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, this.BeforeTimeSlotSelectionChanged, before );
			if ( before.Cancel )
				return;

			this.selectedTimeSlotRange = newRange;
			this.Invalidate( );
			this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, this.AfterTimeSlotSelectionChanged, EventArgs.Empty );
		}

		/// <summary>Selects the appointment alone (or, with ctrl, adds it to the selection).</summary>
		internal void SelectAppointment( Appointment appointment, bool extend )
		{
			this.EndAppointmentCreation( false );

			if ( ! extend )
				this.ClearSelectedAppointments( );

			if ( ! this.selectedAppointments.Contains( appointment ) )
				this.selectedAppointments.Add( appointment );
			appointment.SetSelected( true );

			this.selectedTimeSlotRange = null;
			this.selectionAnchor = DateTime.MinValue;
			this.Invalidate( );
		}

		// Unselects the selected appointments.
		private void ClearSelectedAppointments( )
		{
			foreach ( Appointment appt in this.selectedAppointments )
				appt.SetSelected( false );

			this.selectedAppointments.Clear( );
		}

		/// <summary>The time slot element under the point, or null.</summary>
		internal TimeSlotUIElement TimeSlotFromPoint( Point point )
		{
			TimeSlotUIElement slot = this.GetTimeSlotUIElementFromPoint( point );
			if ( null != slot )
				return slot;

			// Over an appointment: the slot under it.
			DayAreaUIElement day = null;
			for ( UIElement elem = this.ControlUIElement.ElementFromPoint( point ); null != elem && null == day; elem = elem.Parent )
				day = elem as DayAreaUIElement;

			if ( null != day )
			{
				foreach ( UIElement child in day.ChildElements )
				{
					if ( child is TimeSlotUIElement && child.Rect.Contains( point ) )
						return (TimeSlotUIElement)child;
				}
			}

			return null;
		}

		#endregion //Selection

		#region Keyboard

		/// <summary>Typing over a selected time range creates an appointment there with the typed subject.</summary>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			if ( e.Handled || char.IsControl( e.KeyChar ) )
				return;

			if ( null == this.appointmentBeingCreated )
			{
				if ( null == this.selectedTimeSlotRange )
					return;

				Appointment appt = new Appointment( this.selectedTimeSlotRange.StartDateTime, this.selectedTimeSlotRange.EndDateTime );
				appt.Subject = e.KeyChar.ToString( );

				// In an owner's group the new appointment is the owner's.
				if ( null != this.selectedTimeSlotOwner && this.selectedTimeSlotOwner != this.CalendarInfo.Owners.UnassignedOwner )
					appt.Owner = this.selectedTimeSlotOwner;
				e.Handled = true;

				CancelableAppointmentEventArgs before = new CancelableAppointmentEventArgs( appt );
				this.FireEvent( DayViewEventIds.BeforeAppointmentCreated, this.BeforeAppointmentCreated, before );
				if ( before.Cancel )
					return;

				this.appointmentBeingCreated = appt;
				this.CalendarInfo.Appointments.Add( appt );

				if ( null != this.AfterAppointmentCreated && this.EventManager.CanFireEvent( DayViewEventIds.AfterAppointmentCreated ) )
					this.AfterAppointmentCreated( this, new AppointmentEventArgs( appt ) );

				return;
			}

			this.appointmentBeingCreated.Subject += e.KeyChar;
			e.Handled = true;
		}

		/// <summary>The keys mapped to the view's actions.</summary>
		public UltraDayViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraDayViewKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		/// <summary>The view's state, as the key action mappings test it.</summary>
		public UltraDayViewState CurrentState
		{
			get
			{
				// The view shows every day: the days before and after are always in range.
				UltraDayViewState state = UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.PreviousDayIsInMinMaxRange;

				if ( null != this.appointmentBeingCreated )
					state |= UltraDayViewState.AppointmentInEdit;
				if ( null != this.selectedTimeSlotRange )
					state |= UltraDayViewState.TimeSlotSelected;
				if ( this.selectedAppointments.Count > 0 )
					state |= UltraDayViewState.AppointmentsSelected;

				// Tab walks the appointments in start order, Shift+Tab back (from the last one when none is selected).
				int index;
				List<Appointment> activities = this.ActivitiesInOrder( out index );
				if ( index + 1 < activities.Count )
					state |= UltraDayViewState.CanSelectNextActivityByTabKey;
				if ( index != 0 && activities.Count > 0 )
					state |= UltraDayViewState.CanSelectPreviousActivityByTabKey;

				return state;
			}
		}

		/// <summary>
		/// Performs the first action mapped to the key in the view's state; Backspace takes back a
		/// character typed into a new appointment's subject.
		/// </summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			if ( e.KeyCode == Keys.Escape && this.IsResizingAppointment )
			{
				this.CancelAppointmentResizeInProgress( );
				e.Handled = true;
				return;
			}

			if ( e.KeyCode == Keys.Back && null != this.appointmentBeingCreated )
			{
				string subject = this.appointmentBeingCreated.Subject;
				if ( subject.Length > 0 )
					this.appointmentBeingCreated.Subject = subject.Substring( 0, subject.Length - 1 );
				e.Handled = true;
				return;
			}

			long state = (long)this.CurrentState;
			foreach ( UltraDayViewKeyActionMapping mapping in this.KeyActionMappings.GetActionMappings( e.KeyCode, KeyActionMappingsBase.GetCurrentSpecialKeyState( ), state ) )
			{
				if ( this.PerformAction( (UltraDayViewAction)mapping.ActionCode ) )
				{
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Performs the action when the view's state allows it; false when it is not allowed, is
		/// cancelled, or is none the view performs.
		/// </summary>
		public bool PerformAction( UltraDayViewAction action )
		{
			if ( ! this.KeyActionMappings.IsActionAllowed( action, (long)this.CurrentState ) )
				return false;

			BeforeDayViewPerformActionEventArgs before = new BeforeDayViewPerformActionEventArgs( action );
			this.FireEvent( DayViewEventIds.BeforeDayViewPerformAction, this.BeforePerformAction, before );
			if ( before.Cancel )
				return false;

			bool shift = ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift;
			SelectedTimeSlotRange range = this.selectedTimeSlotRange;
			TimeSpan slot = TimeSpan.FromMinutes( this.timeSlotMinutes );
			bool performed = true;

			switch ( action )
			{
				case UltraDayViewAction.PreviousTimeSlot:
					this.SelectAndShowTimeSlot( range.StartDateTime - slot, shift );
					break;
				case UltraDayViewAction.NextTimeSlot:
					this.SelectAndShowTimeSlot( shift ? range.EndDateTime : range.StartDateTime + slot, shift );
					break;
				case UltraDayViewAction.SameTimeSlotPreviousDay:
				case UltraDayViewAction.SameTimeSlotNextDay:
				{
					int days = action == UltraDayViewAction.SameTimeSlotNextDay ? 1 : -1;
					this.SelectAndShowTimeSlot( range.StartDateTime.AddDays( days ), false );
					this.SelectAndShowTimeSlot( range.EndDateTime.AddDays( days ) - slot, true );
					break;
				}
				case UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment:
					this.SelectAndShowTimeSlot( this.FloorToSlot( this.FirstSelectedAppointment( ).StartDateTime ) - slot, false );
					break;
				case UltraDayViewAction.NextTimeSlotForLastSelectedAppointment:
					this.SelectAndShowTimeSlot( this.FloorToSlot( this.LastSelectedAppointment( ).EndDateTime - TimeSpan.FromTicks( 1 ) ) + slot, false );
					break;
				case UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments:
				case UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments:
				{
					int days = action == UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments ? 1 : -1;
					Appointment appt = this.FirstSelectedAppointment( );
					this.SelectAndShowTimeSlot( this.FloorToSlot( appt.StartDateTime ).AddDays( days ), false );
					this.SelectAndShowTimeSlot( this.FloorToSlot( appt.EndDateTime - TimeSpan.FromTicks( 1 ) ).AddDays( days ), true );
					break;
				}
				case UltraDayViewAction.DeleteSelectedAppointments:
					performed = this.DeleteSelectedAppointments( );
					break;
				case UltraDayViewAction.EndCurrentEditSaveChanges:
					this.EndAppointmentCreation( false );
					break;
				case UltraDayViewAction.EndCurrentEditDiscardChanges:
					this.EndAppointmentCreation( true );
					break;
				case UltraDayViewAction.SelectNextActivity:
				case UltraDayViewAction.SelectPreviousActivity:
				{
					int index;
					List<Appointment> activities = this.ActivitiesInOrder( out index );
					index = action == UltraDayViewAction.SelectNextActivity ? index + 1 : ( index < 0 ? activities.Count : index ) - 1;
					performed = index >= 0 && index < activities.Count;
					if ( performed )
					{
						DateTime day = activities[ index ].StartDateTime.Date;
						if ( day < this.firstVisibleDay || day >= this.firstVisibleDay.AddDays( this.visibleDayCount ) )
							this.FirstVisibleDay = day;
						this.SelectAppointment( activities[ index ], false );
					}
					break;
				}
				default:
					performed = false;
					break;
			}

			if ( performed )
				this.FireEvent( DayViewEventIds.AfterDayViewPerformAction, this.AfterPerformAction, new AfterDayViewPerformActionEventArgs( action ) );

			return performed;
		}

		// The appointments in start order, as Tab walks them, and the index of the last selected one (-1 when none is).
		private List<Appointment> ActivitiesInOrder( out int index )
		{
			List<Appointment> activities = this.CalendarInfo.GetAppointmentsInRange( DateTime.MinValue, DateTime.MaxValue );
			index = this.selectedAppointments.Count > 0 ? activities.IndexOf( this.selectedAppointments[ this.selectedAppointments.Count - 1 ] ) : -1;
			return activities;
		}

		private Appointment FirstSelectedAppointment( )
		{
			Appointment first = this.selectedAppointments[ 0 ];
			foreach ( Appointment appt in this.selectedAppointments )
			{
				if ( appt.StartDateTime < first.StartDateTime )
					first = appt;
			}
			return first;
		}

		private Appointment LastSelectedAppointment( )
		{
			Appointment last = this.selectedAppointments[ 0 ];
			foreach ( Appointment appt in this.selectedAppointments )
			{
				if ( appt.EndDateTime > last.EndDateTime )
					last = appt;
			}
			return last;
		}

		// The start of the slot holding the time.
		private DateTime FloorToSlot( DateTime time )
		{
			int minutes = (int)( time - time.Date ).TotalMinutes;
			return time.Date.AddMinutes( minutes - minutes % this.timeSlotMinutes );
		}

		// Selects the slot starting at the time (or extends the selection to it), scrolling the days
		// and the time slots so that it shows.
		private void SelectAndShowTimeSlot( DateTime slotStart, bool extend )
		{
			if ( slotStart.Date < this.firstVisibleDay )
				this.FirstVisibleDay = slotStart.Date;
			else if ( slotStart.Date >= this.firstVisibleDay.AddDays( this.visibleDayCount ) )
				this.FirstVisibleDay = slotStart.Date.AddDays( 1 - this.visibleDayCount );

			int slotIndex = (int)( slotStart - slotStart.Date ).TotalMinutes / this.timeSlotMinutes;
			if ( slotIndex < this.topTimeSlot )
				this.TopTimeSlot = slotIndex;

			this.SelectTimeSlot( slotStart, extend );
		}

		// Removes the selected appointments from the calendar info; false when BeforeAppointmentsDeleted is cancelled.
		private bool DeleteSelectedAppointments( )
		{
			BeforeAppointmentsDeletedEventArgs before = new BeforeAppointmentsDeletedEventArgs( this.selectedAppointments.ToArray( ), false );
			this.FireEvent( DayViewEventIds.BeforeAppointmentsDeleted, this.BeforeAppointmentsDeleted, before );
			if ( before.Cancel )
				return false;

			foreach ( Appointment appt in this.selectedAppointments.ToArray( ) )
				this.CalendarInfo.Appointments.Remove( appt );

			this.ClearSelectedAppointments( );
			return true;
		}

		/// <summary>The keys the view handles itself.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Tab:
					return 0 != ( this.CurrentState & ( Keys.Shift == ( keyData & Keys.Shift ) ? UltraDayViewState.CanSelectPreviousActivityByTabKey : UltraDayViewState.CanSelectNextActivityByTabKey ) );
				case Keys.Enter:
				case Keys.Escape:
				case Keys.Delete:
				case Keys.Back:
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		// Ends the typing of a new appointment's subject; cancel removes the appointment again.
		private void EndAppointmentCreation( bool cancel )
		{
			Appointment appt = this.appointmentBeingCreated;
			if ( null == appt )
				return;

			this.appointmentBeingCreated = null;

			if ( cancel )
				this.CalendarInfo.Appointments.Remove( appt );
		}

		#endregion //Keyboard

		#region Dragging

		/// <summary>
		/// Moves a dragged appointment by the time between the slot it was grabbed at and the slot it
		/// was dropped on (another day moves it to that day).
		/// </summary>
		internal void DropAppointment( Appointment appointment, DateTime grabbedSlot, DateTime droppedSlot )
		{
			bool moved = false;

			if ( grabbedSlot != droppedSlot )
			{
				Appointment[] appointments = new Appointment[] { appointment };
				CancelableAppointmentsEventArgs before = new CancelableAppointmentsEventArgs( appointments );
				this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, this.BeforeAppointmentsMoved, before );

				if ( ! before.Cancel )
				{
					appointment.MoveTo( appointment.StartDateTime + ( droppedSlot - grabbedSlot ) );
					moved = true;
					this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, this.AfterAppointmentsMoved, new AfterAppointmentsMovedEventArgs( appointments ) );
				}
			}

			this.FireEvent( DayViewEventIds.AppointmentsDragComplete, this.AppointmentsDragComplete, new AppointmentsDragCompleteEventArgs( ! moved ) );
		}

		#endregion //Dragging

		/// <summary>Scrolls the time slots with the mouse wheel.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			int top = Math.Max( 0, Math.Min( this.TimeSlotsPerDay - 1, this.topTimeSlot - Math.Sign( e.Delta ) * 3 ) );
			if ( top == this.topTimeSlot )
				return;

			DateTime start = this.firstVisibleDay.AddMinutes( top * this.timeSlotMinutes );
			TimeSlot slot = new TimeSlot( start, start.AddMinutes( this.timeSlotMinutes ) );
			BeforeDayViewScrollEventArgs before = new BeforeDayViewScrollEventArgs( slot );
			this.FireEvent( DayViewEventIds.BeforeDayViewScroll, this.BeforeDayViewScroll, before );
			if ( before.Cancel )
				return;

			this.TopTimeSlot = top;
			this.FireEvent( DayViewEventIds.AfterDayViewScroll, this.AfterDayViewScroll, new AfterDayViewScrollEventArgs( slot ) );
		}

		/// <summary>Appointments removed from the calendar info are no longer selected.</summary>
		protected override void OnCalendarInfoChanged( object sender, EventArgs e )
		{
			this.selectedAppointments.RemoveAll( delegate( Appointment a ) { if ( a.CalendarInfo == this.CalendarInfo ) return false; a.SetSelected( false ); return true; } );
			base.OnCalendarInfoChanged( sender, e );
		}
	}
}
