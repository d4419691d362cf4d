namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinSchedule.Timeline;
	using Infragistics.Win.UltraWinSchedule.TimelineView;
	using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

	/// <summary>
	/// The timeline view's scrolling: its scroll manager keeps the time axis's position (the
	/// visible start is the primary interval's slot at the scroll position) and the owners' rows;
	/// the horizontal scroll bar and the mouse wheel scroll through it.
	/// </summary>
	public partial class UltraTimelineView : ITimelineControl
	{
		private TimelineViewScrollManager scrollManager;
		private DateTimeIntervalsCollectionBase visibleIntervals;
		private HorizontalScrollSettings horizontalScrollSettings;
		private TimelineViewEventManager eventManager;
		private TimelineViewUIActionNotifier uiActionNotifier;

		/// <summary>Raised when the time range in view changes by scrolling.</summary>
		public event EventHandler<VisibleDateTimeRangeChangedEventArgs> VisibleDateTimeRangeChanged;

		/// <summary>Scrolls the time axis and the owners' rows.</summary>
		internal TimelineViewScrollManager ScrollManager
		{
			get
			{
				if ( null == this.scrollManager )
					this.scrollManager = new TimelineViewScrollManager( this );

				return this.scrollManager;
			}
		}

		/// <summary>The steps horizontal scrolling takes; null for the defaults.</summary>
		public HorizontalScrollSettings HorizontalScrollSettings
		{
			get { return this.horizontalScrollSettings; }
			set { this.horizontalScrollSettings = value; this.ScrollManager.DirtyHorizontalMetrics( ); }
		}

		/// <summary>Controls the firing of the view's events.</summary>
		public TimelineViewEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new TimelineViewEventManager( this );

				return this.eventManager;
			}
		}

		/// <summary>Notifies the user's actions (scrolls, column sizing).</summary>
		internal TimelineViewUIActionNotifier UIActionNotifier
		{
			get
			{
				if ( null == this.uiActionNotifier )
					this.uiActionNotifier = new TimelineViewUIActionNotifier( this );

				return this.uiActionNotifier;
			}
		}

		/// <summary>The time range in view, from the start of the first column to the end of the last.</summary>
		public DateTimeRange VisibleDateTimeRange
		{
			get
			{
				DateTimeRange range = this.ScrollManager.GetVisibleDateTimeRange( );
				return new DateTimeRange( range.StartDateTime, range.EndDateTime );
			}
		}

		/// <summary>Raises <see cref="VisibleDateTimeRangeChanged"/>.</summary>
		internal void OnVisibleDateTimeRangeChanged( VisibleDateTimeRangeChangedEventArgs e )
		{
			EventHandler<VisibleDateTimeRangeChangedEventArgs> handler = this.VisibleDateTimeRangeChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>The view's main element.</summary>
		internal TimelineUIElement UIElement
		{
			get { return (TimelineUIElement)this.ControlUIElement; }
		}

		/// <summary>The owners the view shows.</summary>
		internal VisibleOwnersCollection VisibleOwners
		{
			get { return this.CalendarInfo.VisibleOwners; }
		}

		/// <summary>The view shows its owners' activities together, so all owners are in view at once.</summary>
		internal int OwnersInView
		{
			get { return Math.Max( 1, this.VisibleOwners.Count ); }
		}

		/// <summary>The view shows its owners' activities together.</summary>
		internal TimelineViewOwnerGroupingStyle OwnerGroupingStyleResolved
		{
			get { return TimelineViewOwnerGroupingStyle.Merged; }
		}

		/// <summary>The view shows no buttons that scroll an owner's activities.</summary>
		internal TimelineViewActivityScrollButtonVisibility ActivityScrollButtonVisibility
		{
			get { return TimelineViewActivityScrollButtonVisibility.Hide; }
		}

		/// <summary>The header rows: the additional intervals over the primary one.</summary>
		internal DateTimeIntervalsCollectionBase VisibleIntervals
		{
			get
			{
				if ( null == this.visibleIntervals )
					this.visibleIntervals = new DateTimeIntervalsCollectionBase( this );

				this.visibleIntervals.ClearCollection( );
				foreach ( DateTimeInterval interval in this.AdditionalIntervals )
					this.visibleIntervals.InternalAdd( interval );
				this.visibleIntervals.InternalAdd( this.PrimaryInterval );
				return this.visibleIntervals;
			}
		}

		/// <summary>The width of a column.</summary>
		internal int ColumnWidthResolved
		{
			get { return this.ColumnWidth; }
		}

		/// <summary>The wheel scrolls the time axis (or the owners' rows when they do not all fit).</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			this.ScrollManager.ProcessOnMouseWheel( e );
		}

		/// <summary>Drops the scroll manager's hold on the view.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.scrollManager )
			{
				this.scrollManager.Dispose( );
				this.scrollManager = null;
			}

			base.Dispose( disposing );
		}

		UltraScheduleControlBase ITimelineControl.Control { get { return this; } }
		DateTimeIntervalsCollectionBase ITimelineControl.VisibleIntervals { get { return this.VisibleIntervals; } }
		TimelineMetricsBase ITimelineControl.Metrics { get { return this.Metrics; } }
		int ITimelineControl.ColumnWidthResolved { get { return this.ColumnWidthResolved; } }
		UIElementBorderStyle ITimelineControl.BorderStyle { get { return UIElementBorderStyle.None; } }
		bool ITimelineControl.AreTouchMetricsEnabled { get { return false; } }
		bool ITimelineControl.SupportsOnlyEvenlyDivisibleOffsets { get { return true; } }

		bool ITimelineControl.GetHorizontalScrollSettings( out HorizontalScrollSettings settings )
		{
			settings = this.horizontalScrollSettings;
			return null != settings;
		}

		bool ITimelineControl.GetLogicalDayProperties( out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration )
		{
			logicalDayOffset = this.CalendarInfo.LogicalDayOffset;
			logicalDayDuration = this.CalendarInfo.LogicalDayDuration;
			return logicalDayOffset != TimeSpan.Zero || logicalDayDuration != UltraCalendarInfo.defaultLogicalDayDuration;
		}

		void ITimelineControl.DirtyControlElement( bool invalidate )
		{
			if ( null != this.scrollManager )
				this.scrollManager.ClearColumnPositionCache( );

			this.ControlUIElement.DirtyChildElements( );
			if ( invalidate )
				this.Invalidate( );
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using Infragistics.Win.UIActionNotification;
	using Infragistics.Win.UltraWinScrollBar;
	using Infragistics.Win.UltraWinSchedule.Timeline;

	/// <summary>
	/// The time header: a header for each column the scroll manager places for the primary
	/// interval, the first one clipped when the axis is scrolled into it.
	/// </summary>
	public class ColumnHeaderAreaUIElement : TimelineHeaderUIElement
	{
		/// <summary>Creates the header area.</summary>
		public ColumnHeaderAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>A header per visible column of the primary interval.</summary>
		protected override void PositionChildElements( )
		{
			UltraTimelineView view = (UltraTimelineView)this.Control;
			DateTimeInterval primary = view.PrimaryInterval;
			bool days = primary.NormalSpan >= TimeSpan.FromDays( 1 );
			Dictionary<DateTimeInterval, List<TimelineScrollManagerBase.ColumnPositioningHelper>> helpers = view.ScrollManager.GetColumnPositioningHelpers( this.RectInsideBorders );
			List<TimelineScrollManagerBase.ColumnPositioningHelper> columns;

			this.ChildElements.Clear( );

			if ( ! helpers.TryGetValue( primary, out columns ) )
				return;

			for ( int i = 0; i < columns.Count; i++ )
			{
				TimelineScrollManagerBase.ColumnPositioningHelper column = columns[ i ];
				ColumnHeaderUIElement header = new ColumnHeaderUIElement( this, primary, i, column.Start.ToString( days ? "d" : "t", CultureInfo.CurrentCulture ) );
				header.Rect = new Rectangle( column.Rect.X, this.Rect.Y, column.Rect.Width, this.Rect.Height );
				header.TextHAlign = HAlign.Center;
				header.TextVAlign = VAlign.Middle;
				column.Element = header;
				this.ChildElements.Add( header );
			}
		}
	}

	/// <summary>The header of a column of an interval's row.</summary>
	public class ColumnHeaderUIElement : TextUIElement
	{
		private DateTimeInterval dateTimeInterval;
		private int visibleIndex;

		/// <summary>Creates the header of the column at the index among the row's visible columns.</summary>
		public ColumnHeaderUIElement( UIElement parent, DateTimeInterval dateTimeInterval, int visibleIndex, string text ) : base( parent, text )
		{
			this.dateTimeInterval = dateTimeInterval;
			this.visibleIndex = visibleIndex;
		}

		/// <summary>The interval of the header's row.</summary>
		public DateTimeInterval DateTimeInterval
		{
			get { return this.dateTimeInterval; }
		}

		/// <summary>The header's index among the row's visible columns.</summary>
		public int VisibleIndex
		{
			get { return this.visibleIndex; }
		}
	}

	/// <summary>The sizes of a header's date navigation button, which a header must fit to show one.</summary>
	internal static class DateNavigationButtonUIElement
	{
		/// <summary>The button's size.</summary>
		internal static readonly Size ElementSize = new Size( 9, 9 );

		/// <summary>The space kept around the button.</summary>
		internal static readonly Size ElementPadding = new Size( 2, 2 );
	}

	/// <summary>
	/// The timeline's horizontal scroll bar: a click on the track scrolls the time axis by a
	/// page, dragging the thumb steps it by a column per move.
	/// </summary>
	public class TimelineScrollBarUIElement : ScrollBarUIElement
	{
		private int lastDragValue = -1;

		/// <summary>Creates the bar showing the scroll manager's horizontal position.</summary>
		public TimelineScrollBarUIElement( UIElement parent, ScrollBarInfo scrollBarInfo ) : base( parent, scrollBarInfo )
		{
		}

		/// <summary>A track click pages the axis; on the thumb, a drag starts.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			Rectangle thumb = this.ThumbRect;
			TimelineScrollManagerBase manager = ( (UltraTimelineView)this.Control ).ScrollManager;

			if ( e.Button == MouseButtons.Left && ( e.X < thumb.Left || e.X >= thumb.Right ) )
			{
				manager.Scroll( Orientation.Horizontal, e.X < thumb.Left ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement, UIAction.Scroll );
				return true;
			}

			this.lastDragValue = this.ScrollBarInfo.Value;
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Each move of the dragged thumb steps the axis a column its way.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			if ( this.lastDragValue < 0 || this.ScrollBarInfo.Value == this.lastDragValue )
				return;

			ScrollEventType type = this.ScrollBarInfo.Value > this.lastDragValue ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
			( (UltraTimelineView)this.Control ).ScrollManager.Scroll( Orientation.Horizontal, type, UIAction.Scroll );
			this.lastDragValue = this.ScrollBarInfo.Value;
		}

		/// <summary>Ends a drag.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			this.lastDragValue = -1;
			return base.OnMouseUp( e );
		}
	}
}
