namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// The events of the day view, as its event manager enables them. The before events are at
	/// 0, 4, 6, 8, 10, 13, 16 and 18 and the after events at 1, 5, 7, 9, 14, 17 and 19, as the
	/// event manager's groups list them.
	/// </summary>
	public enum DayViewEventIds
	{
		/// <summary>Before appointments are moved (cancellable).</summary>
		BeforeAppointmentsMoved = 0,

		/// <summary>After appointments were moved.</summary>
		AfterAppointmentsMoved = 1,

		/// <summary>A drag of appointments ended.</summary>
		AppointmentsDragComplete = 2,

		/// <summary>A visible day is set up.</summary>
		InitializeVisibleDay = 3,

		/// <summary>Before an appointment is resized (cancellable).</summary>
		BeforeAppointmentResized = 4,

		/// <summary>After an appointment was resized.</summary>
		AfterAppointmentResized = 5,

		/// <summary>Before the selected time range changes (cancellable).</summary>
		BeforeTimeSlotSelectionChanged = 6,

		/// <summary>After the selected time range changed.</summary>
		AfterTimeSlotSelectionChanged = 7,

		/// <summary>Before the view scrolls (cancellable).</summary>
		BeforeDayViewScroll = 8,

		/// <summary>After the view scrolled.</summary>
		AfterDayViewScroll = 9,

		/// <summary>Before appointments are deleted (cancellable).</summary>
		BeforeAppointmentsDeleted = 10,

		/// <summary>Before an appointment's tool tip shows (cancellable).</summary>
		BeforeAppointmentToolTipDisplayed = 11,

		/// <summary>Before a holiday's tool tip shows (cancellable).</summary>
		BeforeHolidayToolTipDisplayed = 12,

		/// <summary>Before the active owner changes (cancellable).</summary>
		BeforeActiveOwnerChanged = 13,

		/// <summary>After the active owner changed.</summary>
		AfterActiveOwnerChanged = 14,

		/// <summary>The visible days changed.</summary>
		VisibleDaysChanged = 15,

		/// <summary>Before the view performs a key action (cancellable).</summary>
		BeforeDayViewPerformAction = 16,

		/// <summary>After the view performed a key action.</summary>
		AfterDayViewPerformAction = 17,

		/// <summary>Before an appointment typed over a selected time range is added (cancellable).</summary>
		BeforeAppointmentCreated = 18,

		/// <summary>After an appointment typed over a selected time range was added.</summary>
		AfterAppointmentCreated = 19,
	}

	/// <summary>
	/// Groups of the day view's events, enabled or disabled together.
	/// </summary>
	public enum DayViewEventGroups
	{
		/// <summary>Every event.</summary>
		AllEvents,

		/// <summary>The events raised before their action.</summary>
		BeforeEvents,

		/// <summary>The events raised after their action.</summary>
		AfterEvents,
	}

	/// <summary>
	/// What a day view scroll moves.
	/// </summary>
	public enum DayViewScrollType
	{
		/// <summary>The time slots, up or down.</summary>
		TimeSlot,

		/// <summary>The days, left or right.</summary>
		Day,
	}

	/// <summary>
	/// A time slot of the day view: a span of a day.
	/// </summary>
	public class TimeSlot
	{
		private DateTime startDateTime;
		private DateTime endDateTime;

		/// <summary>Creates the slot from start to end.</summary>
		public TimeSlot( DateTime startDateTime, DateTime endDateTime )
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}

		/// <summary>The start of the slot.</summary>
		public DateTime StartDateTime { get { return this.startDateTime; } }

		/// <summary>The end of the slot.</summary>
		public DateTime EndDateTime { get { return this.endDateTime; } }
	}

	/// <summary>
	/// The time range selected in the day view: from the start of its first slot to the end of its last.
	/// </summary>
	public class SelectedTimeSlotRange
	{
		private DateTime startDateTime;
		private DateTime endDateTime;

		/// <summary>Creates the range from start to end.</summary>
		public SelectedTimeSlotRange( DateTime startDateTime, DateTime endDateTime )
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}

		/// <summary>The start of the range.</summary>
		public DateTime StartDateTime { get { return this.startDateTime; } }

		/// <summary>The end of the range.</summary>
		public DateTime EndDateTime { get { return this.endDateTime; } }
	}

	/// <summary>
	/// A day the day view shows.
	/// </summary>
	public class VisibleDay
	{
		private DateTime date;

		/// <summary>Creates the visible day.</summary>
		public VisibleDay( DateTime date )
		{
			this.date = date.Date;
		}

		/// <summary>The day.</summary>
		public DateTime Date { get { return this.date; } }
	}

	/// <summary>
	/// A holiday: a named day.
	/// </summary>
	public class Holiday
	{
		private DateTime date;
		private string subject;
		private bool isSelected;
		private Appearance appearance;

		/// <summary>Creates the holiday.</summary>
		public Holiday( DateTime date, string subject )
		{
			this.date = date.Date;
			this.subject = subject;
		}

		/// <summary>The day of the holiday.</summary>
		public DateTime Date { get { return this.date; } }

		/// <summary>The holiday's name.</summary>
		public string Subject { get { return this.subject; } }

		/// <summary>True while a view has the holiday selected.</summary>
		public bool IsSelected
		{
			get { return this.isSelected; }
			set { this.isSelected = value; }
		}

		/// <summary>The holiday's own appearance.</summary>
		public Appearance Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Appearance( );

				return this.appearance;
			}
		}

		/// <summary>True when the holiday's appearance has been made.</summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}
	}

	/// <summary>
	/// The arguments of a cancellable event about one appointment.
	/// </summary>
	public class CancelableAppointmentEventArgs : CancelEventArgs
	{
		private Appointment appointment;

		/// <summary>Creates the arguments for the appointment.</summary>
		public CancelableAppointmentEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}

		/// <summary>The appointment.</summary>
		public Appointment Appointment { get { return this.appointment; } }
	}
}
