namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	using System;

	/// <summary>
	/// A control that shows a timeline: its collections and managers reach the control through it.
	/// </summary>
	internal interface ITimelineControl
	{
		/// <summary>The schedule control that shows the timeline.</summary>
		UltraScheduleControlBase Control { get; }

		/// <summary>The calendar info whose data the timeline shows.</summary>
		UltraCalendarInfo CalendarInfo { get; }

		/// <summary>The look the timeline draws with.</summary>
		UltraCalendarLook CalendarLook { get; }

		/// <summary>The interval of a column of the time axis.</summary>
		DateTimeInterval PrimaryInterval { get; }

		/// <summary>The intervals of the header rows, the primary one among them.</summary>
		DateTimeIntervalsCollectionBase VisibleIntervals { get; }

		/// <summary>The sizes the timeline lays itself out with.</summary>
		TimelineMetricsBase Metrics { get; }

		/// <summary>The width of a column of the primary interval.</summary>
		int ColumnWidthResolved { get; }

		/// <summary>The border style of the timeline's area.</summary>
		UIElementBorderStyle BorderStyle { get; }

		/// <summary>True when the timeline enlarges its parts for touch.</summary>
		bool AreTouchMetricsEnabled { get; }

		/// <summary>True when a logical day's offset must be whole primary intervals.</summary>
		bool SupportsOnlyEvenlyDivisibleOffsets { get; }

		/// <summary>The horizontal scroll settings; false when none are set.</summary>
		bool GetHorizontalScrollSettings( out HorizontalScrollSettings settings );

		/// <summary>The logical day's offset and duration; false when no logical day is set.</summary>
		bool GetLogicalDayProperties( out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration );

		/// <summary>Lays the timeline's elements out again (and redraws when asked).</summary>
		void DirtyControlElement( bool invalidate );
	}
}
