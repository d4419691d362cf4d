#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

#region Infragistics Namespaces
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;

#endregion // Infragistics Namespaces

#endregion // Using directives
namespace Infragistics.Win.UltraWinSchedule
{
	#region CancelableAppointmentsEventArgs class

	/// <summary>
	/// Provides information for events related to appointments.
	/// </summary>
	public class CancelableAppointmentsEventArgs : CancelEventArgs
	{

		#region Fields

		/// <summary>
		/// The array is stored as given, with no copy and no null check.
		/// </summary>
		private Appointment[] appointments;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CancelableAppointmentsEventArgs class.
		/// </summary>
        /// <param name="appointments">An array of the <see cref="Appointment"/> instances of interest.</param>
		public CancelableAppointmentsEventArgs( Appointment[] appointments )
		{
			// A null or empty array is accepted and passed on to handlers unchanged.
			this.appointments = appointments;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets an array of the <see cref="Appointment"/> instances of interest.
		/// </summary>
		public Appointment[] Appointments
		{
			get
			{
				return this.appointments;
			}
		}

		#endregion //Properties
	}

	#endregion //CancelableAppointmentsEventArgs class

	#region AfterAppointmentsMovedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.AfterAppointmentsMoved"/> event.
	/// </summary>
	public class AfterAppointmentsMovedEventArgs : EventArgs
	{

		#region Fields

		private Appointment[] appointments;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the AfterAppointmentsMovedEventArgs class.
		/// </summary>
        /// <param name="appointments">An array of the <see cref="Appointment"/> instances of interest.</param>
		public AfterAppointmentsMovedEventArgs( Appointment[] appointments )
		{
			// Stored as given. Handlers see the same array instance the caller passed in.
			this.appointments = appointments;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets an array of the <see cref="Appointment"/> instances of interest.
		/// </summary>
		public Appointment[] Appointments
		{
			get
			{
				return this.appointments;
			}
		}

		#endregion //Properties
	}

	#endregion //AfterAppointmentsMovedEventArgs class

	#region BeforeAppointmentResizedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeAppointmentResized"/> event.
	/// </summary>
	public class BeforeAppointmentResizedEventArgs : CancelableAppointmentEventArgs
	{

		#region Fields

		/// <summary>
		/// Both times are reported only. Handlers can cancel the resize but cannot change these
		/// times through this object.
		/// </summary>
		private DateTime newStartTime;
		private DateTime newEndTime;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initialzies a new instance of the BeforeAppointmentResizedEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment instance.</param>
		/// <param name="newStartTime">The new start time of the appointment being resized.</param>
		/// <param name="newEndTime">The new end time of the appointment being resized.</param>
		public BeforeAppointmentResizedEventArgs( Appointment appointment, DateTime newStartTime, DateTime newEndTime )
			: base( appointment )
		{
			// No check is made that the new start time comes before the new end time.
			this.newStartTime = newStartTime;
			this.newEndTime = newEndTime;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the new starting date and time of the appointment being resized.
		/// </summary>
		public DateTime NewStartTime
		{
			get
			{
				return this.newStartTime;
			}
		}

		/// <summary>
		/// Returns the new ending date and time of the appointment being resized.
		/// </summary>
		public DateTime NewEndTime
		{
			get
			{
				return this.newEndTime;
			}
		}

		#endregion //Properties
	}

	#endregion //BeforeAppointmentResizedEventArgs class

	#region BeforeTimeSlotSelectionChangedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeTimeSlotSelectionChanged"/> event.
	/// </summary>
	public class BeforeTimeSlotSelectionChangedEventArgs : CancelEventArgs
	{

		#region Fields

		/// <summary>
		/// The old range and the new range are both read-only. A handler can only cancel the
		/// change.
		/// </summary>
		private SelectedTimeSlotRange oldSelectedTimeSlotRange;
		private SelectedTimeSlotRange newSelectedTimeSlotRange;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BeforeTimeSlotSelectionChangedEventArgs class
		/// </summary>
		/// <param name="oldSelectedTimeSlotRange">The previously selected time slot range.</param>
		/// <param name="newSelectedTimeSlotRange">The newly selected time slot range.</param>
		public BeforeTimeSlotSelectionChangedEventArgs( SelectedTimeSlotRange oldSelectedTimeSlotRange, SelectedTimeSlotRange newSelectedTimeSlotRange )
		{
			// Null ranges are accepted and stored as is.
			this.oldSelectedTimeSlotRange = oldSelectedTimeSlotRange;
			this.newSelectedTimeSlotRange = newSelectedTimeSlotRange;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets the previously selected time slot range.
		/// </summary>
		public SelectedTimeSlotRange OldSelectedTimeSlotRange
		{
			get
			{
				return this.oldSelectedTimeSlotRange;
			}
		}

		/// <summary>
		/// Gets the newly selected time slot range.
		/// </summary>
		public SelectedTimeSlotRange NewSelectedTimeSlotRange
		{
			get
			{
				return this.newSelectedTimeSlotRange;
			}
		}

		#endregion //Properties
	}

	#endregion //BeforeTimeSlotSelectionChangedEventArgs class
	
	#region BeforeAppointmentToolTipDisplayedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeAppointmentToolTipDisplayed"/> event.
	/// </summary>
	public class BeforeAppointmentToolTipDisplayedEventArgs : CancelableAppointmentEventArgs
	{

		#region Fields

		/// <summary>
		/// This field is settable, so a handler can replace the text shown in the tooltip.
		/// </summary>
		private string toolTipText;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BeforeAppointmentToolTipDisplayedEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment instance.</param>
		/// <param name="toolTipText">The text to display in the tooltip.</param>
        public BeforeAppointmentToolTipDisplayedEventArgs( Appointment appointment, string toolTipText )
			: base( appointment )
		{
			this.toolTipText = toolTipText;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the tooltip text for an appointment.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				// Null is stored as is. Unlike the holiday args, the getter does not replace null
				// with an empty string.
				this.toolTipText = value;
			}
		}

		#endregion //Properties
	}

	#endregion //BeforeAppointmentToolTipDisplayedEventArgs class

	#region BeforeHolidayToolTipDisplayedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeHolidayToolTipDisplayed"/> event.
	/// </summary>
	public class BeforeHolidayToolTipDisplayedEventArgs : CancelEventArgs
	{
		#region Fields

		private Holiday holiday;

		/// <summary>
		/// Kept nullable, so HasToolTipText can tell "no text" apart from an empty string.
		/// </summary>
		private string toolTipText;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BeforeHolidayToolTipDisplayedEventArgs class.
		/// </summary>
		/// <param name="holiday">The holiday instance of interest.</param>
		/// <param name="toolTipText">The text to be displayed in the tooltip.</param>
		public BeforeHolidayToolTipDisplayedEventArgs( Holiday holiday, string toolTipText )
		{
			this.holiday = holiday;
			this.toolTipText = toolTipText;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the <see cref="Holiday"/> instance that is currently active.
		/// </summary>
		public Holiday Holiday
		{
			get
			{
				return this.holiday;
			}
		}

		/// <summary>
		/// Returns or sets the holiday tooltip text.  If it is null then 
		/// an empty string is returned.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				// Null is turned into string.Empty, so callers never receive null from this
				// getter.
				if (null != toolTipText)
					return this.toolTipText;
				return string.Empty;
			}
			set
			{
				this.toolTipText = value;
			}
		}

		/// <summary>
		/// False for both null and empty text. The code uses it to decide whether there is any text
		/// to show.
		/// </summary>
		internal bool HasToolTipText
		{
			get
			{
				return !string.IsNullOrEmpty(this.toolTipText);
			}
		}

		#endregion Properties
	}

	#endregion //BeforeHolidayToolTipDisplayedEventArgs class

	#region BeforeAppointmentsDeletedEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeAppointmentsDeleted"/> event.
	/// </summary>
	public class BeforeAppointmentsDeletedEventArgs : CancelableAppointmentsEventArgs
	{
		
		#region Fields
		/// <summary>
		/// The initial value comes from the caller. A handler can turn the prompt on or off before
		/// the deletion goes ahead.
		/// </summary>
		private bool displayPromptMsg;
		#endregion //Fields
	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BeforeAppointmentsDeletedEventArgs class.
		/// </summary>
		/// <param name="appointments">An array of <see cref="Appointment"/> instances.</param>
		/// <param name="displayPromptMsg">A boolean indicating whether or not a prompt message should be displayed.</param>
        public BeforeAppointmentsDeletedEventArgs(Appointment[] appointments, bool displayPromptMsg)
			: base( appointments )
		{
			this.displayPromptMsg = displayPromptMsg;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets a boolean indicating whether or not a prompt message should be displayed.
		/// </summary>
		public bool DisplayPromptMsg
		{
			get
			{
				return this.displayPromptMsg;
			}
			set
			{	
				this.displayPromptMsg = value;
			}
		}

		#endregion //Properties
	}

	#endregion //BeforeAppointmentsDeletedEventArgs class
		
	#region BeforeDayViewScrollEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeDayViewScroll"/> event.
	/// </summary>
	public class BeforeDayViewScrollEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Which fields are filled depends on the constructor: one sets only timeSlot, the other
		/// sets date and owner.
		/// </summary>
		private TimeSlot timeSlot;
		private DayViewScrollType scrollType;
		private DateTime date;
		private Owner owner;

		/// <summary>
		/// Initializes a new instance of the BeforeDayViewScrollEventArgs class
		/// </summary>
		/// <param name="timeSlot">The time slot that has been scrolled into.</param>
		public BeforeDayViewScrollEventArgs( TimeSlot timeSlot )
		{
			// Date and Owner keep their default values with this constructor.
			this.timeSlot = timeSlot;
			// The scroll type is fixed to TimeSlot here.
			this.scrollType = DayViewScrollType.TimeSlot;
		}

		/// <summary>
		/// Initializes a new instance of the BeforeDayViewScrollEventArgs class
		/// </summary>
		/// <param name="date">The date that is being scrolled into.</param>
		/// <param name="owner">The Owner that is being scrolled into.</param>
		/// <param name="scrollType"><see cref="DayViewScrollType"/> </param>
		public BeforeDayViewScrollEventArgs( DateTime date, Owner owner, DayViewScrollType scrollType )
		{
			// TimeSlot stays null with this constructor.
			this.date = date;
			this.owner = owner;
			// The caller decides the scroll type.
			this.scrollType = scrollType;
		}

		/// <summary>
		/// Returns the <see cref="TimeSlot"/> that the next scroll will go to.
		/// </summary>
		public TimeSlot TimeSlot
		{
			get
			{
				return this.timeSlot;
			}
		}

		/// <summary>
		/// Returns the date of the TimeSlot of the next scroll, if ScrollType is TimeSlot
		/// and the date of the next visible day, if it is HorizontalScroll.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

		/// <summary>
		/// Returns the owner of the TimeSlot that the next scroll will go to.
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// Returns the <see cref="DayViewScrollType"/> of this event
		/// </summary>
		public DayViewScrollType ScrollType
		{
			get
			{
				return this.scrollType;
			}
		}
	}

	#endregion // BeforeDayViewScrollEventArgs class

	#region AfterDayViewScrollEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.AfterDayViewScroll"/> event.
	/// </summary>
	public class AfterDayViewScrollEventArgs : EventArgs
	{
		/// <summary>
		/// Fields are filled the same way as in BeforeDayViewScrollEventArgs: one constructor sets
		/// timeSlot, the other sets date and owner.
		/// </summary>
		private TimeSlot timeSlot;
		private DayViewScrollType scrollType;
		private DateTime date;
		private Owner owner;

		/// <summary>
		/// Initializes a new instance of the AfterDayViewScrollEventArgs class.  DayViewScrollType is TimeSlot.
		/// </summary>
		/// <param name="timeSlot">The time slot that has been scrolled into.</param>
		public AfterDayViewScrollEventArgs( TimeSlot timeSlot )
		{
			// Date and Owner keep their default values with this constructor.
			this.timeSlot = timeSlot;
			this.scrollType = DayViewScrollType.TimeSlot;
		}

		/// <summary>
		/// Initializes a new instance of the AfterDayViewScrollEventArgs class
		/// </summary>
		/// <param name="date">The date that has been scrolled into.</param>
		/// <param name="owner">The <see cref="Owner"/> that has been scrolled into.</param>
		/// <param name="scrollType">The <see cref="DayViewScrollType"/> of the scroll.</param>
		public AfterDayViewScrollEventArgs( DateTime date, Owner owner, DayViewScrollType scrollType )
		{
			// TimeSlot stays null with this constructor.
			this.date = date;
			this.owner = owner;
			this.scrollType = scrollType;
		}

		/// <summary>
		/// Returns the <see cref="TimeSlot"/> that has been scrolled into.
		/// </summary>
		public TimeSlot TimeSlot
		{
			get
			{
				return this.timeSlot;
			}
		}

		/// <summary>
		/// Returns the date of the TimeSlot that has been scrolled into if the 
		/// ScrollType is TimeSlot or the date of the visible day if the ScrollType 
		/// is HorizontalScroll.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

		/// <summary>
		/// Returns the owner of the TimeSlot that has been scrolled into.
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// Returns the <see cref="DayViewScrollType"/> of this event
		/// </summary>
		public DayViewScrollType ScrollType
		{
			get
			{
				return this.scrollType;
			}
		}
	}

	#endregion // AfterDayViewScrollEventArgs class

	#region VisibleDayEventArgs

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.VisibleDayAdded"/> and <see cref="UltraDayView.VisibleDayRemoved"/> events.
	/// </summary>
	public class VisibleDayEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the VisibleDayEventArgs class
		/// </summary>
		/// <param name="visibleDay">The visible day instance that has been added or removed.</param>
		public VisibleDayEventArgs( VisibleDay visibleDay )
		{
			this.visibleDay = visibleDay;
		}

		/// <summary>
		/// The field initializer runs before the constructor body, so the assignment in the
		/// constructor is the one that takes effect.
		/// </summary>
		private VisibleDay visibleDay = null;
		
		/// <summary>
		/// Returns the VisibleDay object that has been added or removed.
		/// </summary>
		public VisibleDay VisibleDay
		{
			get
			{
				return this.visibleDay;
			}
		}
	}

	#endregion // VisibleDayEventArgs

	#region BeforeActiveOwnerChangedEventArgs

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeActiveOwnerChanged"/> event.
	/// </summary>
	public class BeforeActiveOwnerChangedEventArgs : CancelEventArgs
	{
		#region Fields

		private Owner _newActiveOwner;
		/// <summary>
		/// Defaults to true, so selected activities are cleared unless a handler sets this to
		/// false.
		/// </summary>
		private bool _clearSelectedActivities = true;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BeforeActiveOwnerChangedEventArgs class.
		/// </summary>
        /// <param name="newActiveOwner">The new active owner that is about to become active.</param>
        public BeforeActiveOwnerChangedEventArgs(Owner newActiveOwner)
		{
			// A null owner is accepted as is.
			this._newActiveOwner = newActiveOwner;
		}
		#endregion
	
		#region Properties

		/// <summary>
		/// Returns the new active owner that is about to become active.
		/// </summary>
		public Owner NewActiveOwner
		{
			get
			{
				return this._newActiveOwner;
			}
		}

		/// <summary>
		/// Gets or sets whether the selected activities are cleared when the active owner changes.
		/// The default is <b>true</b>.
		/// </summary>
		public bool ClearSelectedActivities
		{
			get
			{
				return this._clearSelectedActivities;
			}
			set
			{
				this._clearSelectedActivities = value;
			}
		}
		#endregion
	}
	#endregion

	#region AfterActiveOwnerChangedEventArgs

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.AfterActiveOwnerChanged"/> event.
	/// </summary>
	public class AfterActiveOwnerChangedEventArgs : EventArgs
	{
		#region Fields

		private Owner _newActiveOwner;

		#endregion // Fields

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the AfterActiveOwnerChangedEventArgs class.
		/// </summary>
        /// <param name="newActiveOwner">The new active owner that has just became active.</param>
        public AfterActiveOwnerChangedEventArgs(Owner newActiveOwner)
		{
			// Stored as given. No link to the before event is kept.
			this._newActiveOwner = newActiveOwner;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the new active owner that has become active.
		/// </summary>
		public Owner NewActiveOwner
		{
			get
			{
				return this._newActiveOwner;
			}
		}

		#endregion // Properties
	}
	#endregion

	#region BeforeDayViewPerformActionEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.BeforeDayViewPerformAction"/> event.
	/// </summary>
	public class BeforeDayViewPerformActionEventArgs : CancelEventArgs
	{
		private UltraDayViewAction action;

		/// <summary>
		/// Initializes a new instance of the BeforeDayViewPerformActionEventArgs class
		/// </summary>
		/// <param name="action">The action that is about to be performed.</param>
		public BeforeDayViewPerformActionEventArgs( UltraDayViewAction action )
		{
			// The action is read-only. A handler can only cancel it.
			this.action = action;
		}

		/// <summary>
		/// Returns the action that is about to be performed.
		/// </summary>
		public UltraDayViewAction Action
		{
			get
			{
				return this.action;
			}
		}
	}

	#endregion // BeforeDayViewPerformActionEventArgs class

	#region AfterDayViewPerformActionEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.AfterDayViewPerformAction"/> event.
	/// </summary>
	public class AfterDayViewPerformActionEventArgs : EventArgs
	{
		private UltraDayViewAction action;

		/// <summary>
		/// Initializes a new instance of the AfterDayViewPerformActionEventArgs class
		/// </summary>
		/// <param name="action">The action that was just performed.</param>
		public AfterDayViewPerformActionEventArgs( UltraDayViewAction action )
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the action that was performed.
		/// </summary>
		public UltraDayViewAction Action
		{
			get
			{
				return this.action;
			}
		}
	}

	#endregion // AfterDayViewPerformActionEventArgs class

	#region AppointmentsDragCompleteEventArgs class

	/// <summary>
	/// Provides information for the <see cref="UltraDayView.AppointmentsDragComplete"/> event.
	/// </summary>
	public class AppointmentsDragCompleteEventArgs : EventArgs
	{

		#region Fields

		/// <summary>
		/// Reports how the drag ended. This class has no Cancel, so the drag cannot be stopped from
		/// here.
		/// </summary>
		private bool canceled;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the AppointmentsDragCompleteEventArgs class.
		/// </summary>
		/// <param name="canceled">A boolean indicating whether said drag operation has been canceled.</param>
		public AppointmentsDragCompleteEventArgs( bool canceled )
		{
			this.canceled = canceled;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns a boolean indicating whether said drag operation has been canceled.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return this.canceled;
			}
		}

		#endregion //Properties
	}

	#endregion //AppointmentsDragCompleteEventArgs class
}
