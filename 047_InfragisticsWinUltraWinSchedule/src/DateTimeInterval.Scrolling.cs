using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class DateTimeInterval
	{
		private TimeSpan horizontalScrollRange = TimeSpan.Zero;
		private DateTime? synchronizingDate;
		private TimeSpan? utcOffset;

		/// <summary>
		/// The span the timeline's horizontal scroll bar covers from the scroll position; zero for
		/// ten times the visible span.
		/// </summary>
		public TimeSpan HorizontalScrollRange
		{
			get { return this.horizontalScrollRange; }
			set { this.horizontalScrollRange = value; }
		}

		/// <summary>The date whose month and day year steps keep; null for the 1st of January.</summary>
		public DateTime? SynchronizingDate
		{
			get { return this.synchronizingDate; }
			set { this.synchronizingDate = value; }
		}

		/// <summary>The date whose month and day year steps keep, or null.</summary>
		internal DateTime? GetSynchronizingDate( )
		{
			return this.synchronizingDate;
		}

		/// <summary>The offset from UTC of the time zone the interval's row shows; null for local time.</summary>
		public TimeSpan? UtcOffset
		{
			get { return this.utcOffset; }
			set { this.utcOffset = value; }
		}

		/// <summary>True when the interval's row shows another time zone.</summary>
		internal bool HasUtcOffset
		{
			get { return this.utcOffset.HasValue; }
		}

		/// <summary>Intervals of minutes and hours divide a day, so a logical day applies to them.</summary>
		internal bool SupportsLogicalDay
		{
			get { return this.timeScaleResolution == TimeScaleResolution.Minute || this.timeScaleResolution == TimeScaleResolution.Hour; }
		}

		/// <summary>
		/// The start of the interval's slot that holds the time. columnStart is the slot's length
		/// (start plus it is the next slot's start); timeOutsideInterval is how far the time lies
		/// past the slot's start.
		/// </summary>
		internal DateTime Floor( DateTime dateTime, out TimeSpan columnStart, out TimeSpan timeOutsideInterval )
		{
			int count = Math.Max( 1, this.interval );
			DateTime floor;

			switch ( this.timeScaleResolution )
			{
				case TimeScaleResolution.Minute:
				case TimeScaleResolution.Hour:
					{
						long minutes = (long)dateTime.TimeOfDay.TotalMinutes;
						long span = (long)this.NormalSpan.TotalMinutes;
						floor = dateTime.Date.AddMinutes( span > 0 ? minutes - minutes % span : minutes );
						break;
					}
				case TimeScaleResolution.Day:
					floor = dateTime.Date.AddDays( -( (long)( dateTime.Date - DateTime.MinValue ).TotalDays % count ) );
					break;
				case TimeScaleResolution.Week:
					{
						DayOfWeek first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
						int back = ( 7 + dateTime.DayOfWeek - first ) % 7;
						floor = dateTime.Date.AddDays( -Math.Min( back, ( dateTime.Date - DateTime.MinValue ).TotalDays ) );
						break;
					}
				case TimeScaleResolution.Month:
					{
						int months = ( dateTime.Year - 1 ) * 12 + dateTime.Month - 1;
						months -= months % count;
						floor = new DateTime( months / 12 + 1, months % 12 + 1, 1 );
						break;
					}
				default:
					{
						int years = dateTime.Year - 1;
						years -= years % count;
						floor = new DateTime( years + 1, 1, 1 );
						break;
					}
			}

			timeOutsideInterval = dateTime - floor;
			columnStart = this.GetNextDate( floor, 1 ) - floor;
			return floor;
		}

		/// <summary>The time the given number of intervals after (or, negative, before) the time.</summary>
		internal DateTime GetNextDate( DateTime dateTime, int count )
		{
			int steps = this.interval * count;

			switch ( this.timeScaleResolution )
			{
				case TimeScaleResolution.Minute: return dateTime.AddMinutes( steps );
				case TimeScaleResolution.Hour: return dateTime.AddHours( steps );
				case TimeScaleResolution.Day: return dateTime.AddDays( steps );
				case TimeScaleResolution.Week: return dateTime.AddDays( 7 * steps );
				case TimeScaleResolution.Month: return dateTime.AddMonths( steps );
				default: return dateTime.AddYears( steps );
			}
		}

		/// <summary>The time one interval after (forward) or before the time.</summary>
		internal DateTime GetNextDate( DateTime dateTime, bool forward )
		{
			return this.GetNextDate( dateTime, forward ? 1 : -1 );
		}

		/// <summary>Moves a range given in UTC into the interval's time zone.</summary>
		internal void TranslateRangeForTimeZone( ref DateTime start, ref DateTime end )
		{
			if ( ! this.utcOffset.HasValue )
				return;

			start = start.Add( this.utcOffset.Value );
			end = end.Add( this.utcOffset.Value );
		}

		/// <summary>
		/// Moves a slot of the interval (e.g. a day) to the logical day it stands for: it starts
		/// at the offset and, for a single day, lasts the logical day's duration.
		/// </summary>
		internal void TranslateRangeForLogicalDay( ref DateTime start, ref DateTime end, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration )
		{
			start = start.Add( logicalDayOffset );
			end = end.Add( logicalDayOffset );

			if ( this.timeScaleResolution == TimeScaleResolution.Day && this.interval == 1 )
				end = start.Add( logicalDayDuration ).AddSeconds( -1 );
		}
	}

	public partial class TimeInterval
	{
		/// <summary>
		/// True when the position lies in the logical day from its start to its end; false leaves
		/// the position for the caller to move into a logical day.
		/// </summary>
		internal static bool VerifyForLogicalDay( ref DateTime position, DateTime logicalDayStart, DateTime logicalDayEnd,
			TimeSpan logicalDayOffset, TimeSpan logicalDayDuration, bool forward, TimeSpan slotSpan )
		{
			if ( position >= logicalDayStart && position < logicalDayEnd )
				return true;

			return false;
		}
	}
}
