using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An interval of a timeline's time scale: a number of units of a <see cref="TimeScaleResolution"/>
	/// (e.g. 30 minutes, 1 day). Intervals order by their normal span.
	/// </summary>
	[Serializable]
	public partial class DateTimeInterval : IComparable<DateTimeInterval>
	{
		private int interval;
		private TimeScaleResolution timeScaleResolution;

		/// <summary>An interval of the given number of units.</summary>
		public DateTimeInterval( int interval, TimeScaleResolution timeScaleResolution )
		{
			this.interval = interval;
			this.timeScaleResolution = timeScaleResolution;
		}

		/// <summary>The number of units.</summary>
		public int Interval { get { return this.interval; } }

		/// <summary>The unit.</summary>
		public TimeScaleResolution TimeScaleResolution { get { return this.timeScaleResolution; } }

		/// <summary>
		/// The usual length of the interval; a month counts as 30 days and a year as 365.
		/// </summary>
		public TimeSpan NormalSpan
		{
			get
			{
				switch ( this.timeScaleResolution )
				{
					case TimeScaleResolution.Minute: return TimeSpan.FromMinutes( this.interval );
					case TimeScaleResolution.Hour: return TimeSpan.FromHours( this.interval );
					case TimeScaleResolution.Day: return TimeSpan.FromDays( this.interval );
					case TimeScaleResolution.Week: return TimeSpan.FromDays( 7 * this.interval );
					case TimeScaleResolution.Month: return TimeSpan.FromDays( 30 * this.interval );
					default: return TimeSpan.FromDays( 365 * this.interval );
				}
			}
		}

		int IComparable<DateTimeInterval>.CompareTo( DateTimeInterval other )
		{
			if ( null == other )
				return 1;

			return this.NormalSpan.CompareTo( other.NormalSpan );
		}
	}
}
