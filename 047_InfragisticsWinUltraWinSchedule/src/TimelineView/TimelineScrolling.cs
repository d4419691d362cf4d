namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using Infragistics.Shared;
	using Infragistics.Win.UIActionNotification;

	/// <summary>The steps the timeline's horizontal scrolling takes; zero values take the defaults.</summary>
	public class HorizontalScrollSettings
	{
		private TimeSpan smallChange = TimeSpan.Zero;
		private TimeSpan largeChange = TimeSpan.Zero;
		private int smallChangeMonth;
		private int largeChangeMonth;
		private int smallChangeYear;
		private int largeChangeYear;

		/// <summary>The time a small step scrolls; zero for one primary interval.</summary>
		public TimeSpan SmallChange { get { return this.smallChange; } set { this.smallChange = value; } }

		/// <summary>The time a large step scrolls; zero for the columns in view.</summary>
		public TimeSpan LargeChange { get { return this.largeChange; } set { this.largeChange = value; } }

		/// <summary>The months a small step scrolls a month axis; zero for the interval's.</summary>
		public int SmallChangeMonth { get { return this.smallChangeMonth; } set { this.smallChangeMonth = value; } }

		/// <summary>The months a large step scrolls a month axis; zero for 6.</summary>
		public int LargeChangeMonth { get { return this.largeChangeMonth; } set { this.largeChangeMonth = value; } }

		/// <summary>The years a small step scrolls a year axis; zero for the interval's.</summary>
		public int SmallChangeYear { get { return this.smallChangeYear; } set { this.smallChangeYear = value; } }

		/// <summary>The years a large step scrolls a year axis; zero for 5.</summary>
		public int LargeChangeYear { get { return this.largeChangeYear; } set { this.largeChangeYear = value; } }
	}

	/// <summary>Why the visible time range of a timeline changed.</summary>
	public enum VisibleDateTimeRangeChangedReason
	{
		/// <summary>The timeline was scrolled.</summary>
		ScrollPosition,
	}

	/// <summary>Arguments of the VisibleDateTimeRangeChanged event.</summary>
	public class VisibleDateTimeRangeChangedEventArgs : EventArgs
	{
		private DateTimeRange visibleDateTimeRange;
		private VisibleDateTimeRangeChangedReason reason;
		private UIAction uiAction;

		/// <summary>Creates the arguments.</summary>
		public VisibleDateTimeRangeChangedEventArgs( DateTimeRange visibleDateTimeRange, VisibleDateTimeRangeChangedReason reason, UIAction uiAction )
		{
			this.visibleDateTimeRange = visibleDateTimeRange;
			this.reason = reason;
			this.uiAction = uiAction;
		}

		/// <summary>The time range now in view.</summary>
		public DateTimeRange VisibleDateTimeRange { get { return this.visibleDateTimeRange; } }

		/// <summary>Why it changed.</summary>
		public VisibleDateTimeRangeChangedReason Reason { get { return this.reason; } }

		/// <summary>How the change was asked for.</summary>
		public UIAction UIAction { get { return this.uiAction; } }
	}

	/// <summary>The events of the timeline view.</summary>
	public enum TimelineViewEventIds
	{
		/// <summary>The visible time range changed.</summary>
		VisibleDateTimeRangeChanged,
	}

	/// <summary>How the timeline view shows its owners.</summary>
	public enum TimelineViewOwnerGroupingStyle
	{
		/// <summary>All owners' activities together.</summary>
		Merged,
		/// <summary>Each owner in a row of its own.</summary>
		Separate,
	}

	/// <summary>Whether an owner's row shows buttons that scroll its activities.</summary>
	public enum TimelineViewActivityScrollButtonVisibility
	{
		/// <summary>No buttons.</summary>
		Hide,
		/// <summary>Buttons shown.</summary>
		Show,
	}

	/// <summary>Controls the firing of the timeline view's events.</summary>
	public class TimelineViewEventManager : EventManagerBase
	{
		private UltraTimelineView view;

		/// <summary>Creates the manager of the view's events.</summary>
		public TimelineViewEventManager( UltraTimelineView view )
			: base( Enum.GetValues( typeof( TimelineViewEventIds ) ).Length )
		{
			this.view = view;
		}

		/// <summary>True when the event is enabled.</summary>
		public bool IsEnabled( TimelineViewEventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		/// <summary>Enables or disables the event.</summary>
		public void SetEnabled( TimelineViewEventIds eventId, bool enabled )
		{
			base.SetEnabled( (int)eventId, enabled );
		}

		/// <summary>Raises the view's event when it is enabled and not already in progress.</summary>
		internal void FireEvent( TimelineViewEventIds eventId, EventArgs args )
		{
			if ( ! this.IsEnabled( eventId ) || this.InProgress( (int)eventId ) )
				return;

			this.IncrementInProgress( (int)eventId );
			try
			{
				switch ( eventId )
				{
					case TimelineViewEventIds.VisibleDateTimeRangeChanged:
						this.view.OnVisibleDateTimeRangeChanged( (VisibleDateTimeRangeChangedEventArgs)args );
						break;
				}
			}
			finally
			{
				this.DecrementInProgress( (int)eventId );
			}
		}
	}

	public partial class DateTimeRange
	{
		/// <summary>The span from the start to the end.</summary>
		public TimeSpan Range
		{
			get { return this.EndDateTime - this.StartDateTime; }
		}

		/// <summary>Sets the start and the end at once.</summary>
		internal void Modify( DateTime startDateTime, DateTime endDateTime, bool notify )
		{
			this.StartDateTime = startDateTime;
			this.EndDateTime = endDateTime;
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	using System.Windows.Forms;
	using Infragistics.Win.UIActionNotification;
	using Infragistics.Win.UltraWinSchedule.Timeline;
	using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;

	/// <summary>Arguments of the timeline's Scroll notification.</summary>
	public class ScrollEventArgs : System.EventArgs
	{
		private UIAction uiAction;
		private Orientation orientation;
		private ScrollEventType scrollEventType;

		/// <summary>Creates the arguments.</summary>
		public ScrollEventArgs( UIAction uiAction, Orientation orientation, ScrollEventType scrollEventType )
		{
			this.uiAction = uiAction;
			this.orientation = orientation;
			this.scrollEventType = scrollEventType;
		}

		/// <summary>How the scroll was asked for.</summary>
		public UIAction UIAction { get { return this.uiAction; } }

		/// <summary>The axis scrolled: horizontal for time, vertical for owners.</summary>
		public Orientation Orientation { get { return this.orientation; } }

		/// <summary>The step taken.</summary>
		public ScrollEventType ScrollEventType { get { return this.scrollEventType; } }
	}

	/// <summary>Handles the Scroll notification.</summary>
	public delegate void ScrollEventHandler( object sender, ScrollEventArgs e );

	/// <summary>The timeline view's UI action notifier: the column events and the user's scrolls.</summary>
	internal class TimelineViewUIActionNotifier : TimelineUIActionNotifierBase
	{
		private static readonly object EVENTKEY_Scroll = new object( );
		private ITimelineControl timelineControl;

		internal TimelineViewUIActionNotifier( ITimelineControl timelineControl ) : base( timelineControl )
		{
			this.timelineControl = timelineControl;
		}

		/// <summary>Raised when the user scrolls the timeline.</summary>
		public event ScrollEventHandler Scroll
		{
			add { this.events.AddHandler( EVENTKEY_Scroll, value ); }
			remove { this.events.RemoveHandler( EVENTKEY_Scroll, value ); }
		}

		/// <summary>Raises Scroll; the other notifications as the base does.</summary>
		public override void FireEvent( TimelineViewUINotification notificationId, System.EventArgs args )
		{
			if ( notificationId != TimelineViewUINotification.Scroll )
			{
				base.FireEvent( notificationId, args );
				return;
			}

			ScrollEventHandler handler = this.events[ EVENTKEY_Scroll ] as ScrollEventHandler;
			if ( null != handler && null != args )
				handler( this.timelineControl.Control, args as ScrollEventArgs );
		}
	}
}
