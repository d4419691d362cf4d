namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	public abstract partial class UltraScheduleControlBase
	{
		private DateTime minDate = DateTime.MinValue;
		private DateTime maxDate = DateTime.MaxValue;

		/// <summary>The appearances the control's parts refer to: its calendar look's.</summary>
		internal AppearancesCollection Appearances
		{
			get { return this.CalendarLook.Appearances; }
		}

		/// <summary>The first date the control scrolls to.</summary>
		public virtual DateTime MinDate
		{
			get { return this.minDate; }
			set { this.minDate = value; }
		}

		/// <summary>The last date the control scrolls to.</summary>
		public virtual DateTime MaxDate
		{
			get { return this.maxDate; }
			set { this.maxDate = value; }
		}

		/// <summary>
		/// The logical day of the calendar info that holds the time: it starts at the day's
		/// midnight plus the logical day offset (for an interval that must divide it evenly, the
		/// offset is rounded down to whole intervals) and lasts the logical day duration.
		/// </summary>
		internal static bool GetLogicalDayExtent( UltraCalendarInfo calendarInfo, DateTimeInterval interval, DateTime dateTime,
			out DateTime logicalDayStart, out DateTime logicalDayEnd, out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration,
			bool supportsOnlyEvenlyDivisibleOffsets )
		{
			logicalDayOffset = null != calendarInfo ? calendarInfo.LogicalDayOffset : TimeSpan.Zero;
			logicalDayDuration = null != calendarInfo ? calendarInfo.LogicalDayDuration : UltraCalendarInfo.defaultLogicalDayDuration;

			if ( supportsOnlyEvenlyDivisibleOffsets && null != interval && interval.NormalSpan > TimeSpan.Zero )
				logicalDayOffset = TimeSpan.FromTicks( logicalDayOffset.Ticks - logicalDayOffset.Ticks % interval.NormalSpan.Ticks );

			logicalDayStart = dateTime.Date.Add( logicalDayOffset );
			if ( logicalDayStart > dateTime )
				logicalDayStart = logicalDayStart.AddDays( -1 );

			logicalDayEnd = logicalDayStart.Add( logicalDayDuration );
			return logicalDayDuration > TimeSpan.Zero;
		}
	}

	/// <summary>Helpers the schedule controls' elements share.</summary>
	internal static class ElementUtilities
	{
		/// <summary>
		/// True when the whole range lies within the control's MinDate and MaxDate; otherwise
		/// false, with enabledDate the nearest date the control allows.
		/// </summary>
		internal static bool EnabledStateFromDateRange( UltraScheduleControlBase control, DateTime start, DateTime end, bool checkEnd, out DateTime enabledDate )
		{
			enabledDate = start;

			if ( null == control )
				return true;

			if ( start < control.MinDate )
			{
				enabledDate = control.MinDate;
				return false;
			}

			if ( start > control.MaxDate || ( checkEnd && end > control.MaxDate ) )
			{
				enabledDate = control.MaxDate;
				return false;
			}

			return true;
		}
	}
}
