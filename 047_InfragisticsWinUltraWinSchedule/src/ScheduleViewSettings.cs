namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	public partial class DateTimeInterval
	{
		private string labelText = string.Empty;

		/// <summary>The caption of the interval's row of the timeline's header (kept; the timeline draws no interval captions yet).</summary>
		public string LabelText
		{
			get { return this.labelText; }
			set { this.labelText = value ?? string.Empty; }
		}
	}

	/// <summary>The units of a <see cref="TimeInterval"/>.</summary>
	public enum TimeIntervalUnits
	{
		/// <summary>Minutes.</summary>
		Minutes,
		/// <summary>Hours.</summary>
		Hours,
	}

	/// <summary>The units of a <see cref="DateInterval"/>.</summary>
	public enum DateIntervalUnits
	{
		/// <summary>Days.</summary>
		Days,
		/// <summary>Weeks.</summary>
		Weeks,
		/// <summary>Months.</summary>
		Months,
		/// <summary>Years.</summary>
		Years,
	}

	/// <summary>An interval of minutes or hours.</summary>
	[Serializable]
	public partial class TimeInterval : DateTimeInterval
	{
		/// <summary>An interval of 30 minutes.</summary>
		public TimeInterval( ) : this( 30, TimeIntervalUnits.Minutes )
		{
		}

		/// <summary>An interval of the given number of minutes or hours.</summary>
		public TimeInterval( int interval, TimeIntervalUnits units )
			: base( interval, TimeIntervalUnits.Hours == units ? TimeScaleResolution.Hour : TimeScaleResolution.Minute )
		{
		}
	}

	/// <summary>An interval of days, weeks, months or years.</summary>
	[Serializable]
	public class DateInterval : DateTimeInterval
	{
		/// <summary>An interval of the given number of units.</summary>
		public DateInterval( int interval, DateIntervalUnits units )
			: base( interval, ToResolution( units ) )
		{
		}

		private static TimeScaleResolution ToResolution( DateIntervalUnits units )
		{
			switch ( units )
			{
				case DateIntervalUnits.Weeks: return TimeScaleResolution.Week;
				case DateIntervalUnits.Months: return TimeScaleResolution.Month;
				case DateIntervalUnits.Years: return TimeScaleResolution.Year;
				default: return TimeScaleResolution.Day;
			}
		}
	}

	public partial class UltraTimelineView
	{
		private List<DateTimeInterval> additionalIntervals = new List<DateTimeInterval>( );

		/// <summary>The intervals of the header rows above the primary interval's (kept; the timeline draws the primary interval only yet).</summary>
		public List<DateTimeInterval> AdditionalIntervals
		{
			get { return this.additionalIntervals; }
		}
	}

	/// <summary>When the day view's all-day event area shows a scroll bar.</summary>
	public enum AllDayEventAreaScrolling
	{
		/// <summary>When the events do not fit.</summary>
		Default,
		/// <summary>Always.</summary>
		Always,
		/// <summary>Never.</summary>
		Never,
	}

	public partial class UltraDayView
	{
		private int preferredInViewColumnCount;
		private int allDayEventAreaPreferredMaxHeight;
		private AllDayEventAreaScrolling allDayEventAreaScrolling;

		/// <summary>The number of columns the view shows at once; 0 for all (kept; the view sizes its columns to fit all).</summary>
		public int PreferredInViewColumnCount
		{
			get { return this.preferredInViewColumnCount; }
			set { this.preferredInViewColumnCount = value; }
		}

		/// <summary>The most height the all-day event area takes; 0 for no limit (kept).</summary>
		public int AllDayEventAreaPreferredMaxHeight
		{
			get { return this.allDayEventAreaPreferredMaxHeight; }
			set { this.allDayEventAreaPreferredMaxHeight = value; }
		}

		/// <summary>When the all-day event area scrolls (kept).</summary>
		public AllDayEventAreaScrolling AllDayEventAreaScrolling
		{
			get { return this.allDayEventAreaScrolling; }
			set { this.allDayEventAreaScrolling = value; }
		}
	}

	/// <summary>How the week and month views show the owners.</summary>
	public enum OwnerDisplayStyle
	{
		/// <summary>Each owner apart.</summary>
		Separate,
		/// <summary>All owners' appointments together.</summary>
		Merged,
		/// <summary>One owner at a time.</summary>
		SingleOwner,
	}

	/// <summary>How the week view captions its days.</summary>
	public enum DayDisplayStyleEnum
	{
		/// <summary>The full date.</summary>
		Full,
		/// <summary>The day of the week and the day number.</summary>
		WeekDayNumbers,
	}

	/// <summary>What the month view's week headers show.</summary>
	public enum WeekHeaderDisplayStyle
	{
		/// <summary>The week's dates.</summary>
		DateRange,
		/// <summary>The week number.</summary>
		NumberOnly,
	}

	public partial class UltraWeekView
	{
		private OwnerDisplayStyle ownerDisplayStyle;
		private DayDisplayStyleEnum dayDisplayStyle;

		/// <summary>How the view shows the owners (kept).</summary>
		public OwnerDisplayStyle OwnerDisplayStyle
		{
			get { return this.ownerDisplayStyle; }
			set { this.ownerDisplayStyle = value; }
		}

		/// <summary>How the view captions its days (kept).</summary>
		public DayDisplayStyleEnum DayDisplayStyle
		{
			get { return this.dayDisplayStyle; }
			set { this.dayDisplayStyle = value; }
		}
	}

	public partial class UltraMonthViewSingle
	{
		private OwnerDisplayStyle ownerDisplayStyle;
		private WeekHeaderDisplayStyle weekHeaderDisplayStyle;

		/// <summary>How the view shows the owners (kept).</summary>
		public OwnerDisplayStyle OwnerDisplayStyle
		{
			get { return this.ownerDisplayStyle; }
			set { this.ownerDisplayStyle = value; }
		}

		/// <summary>What the week headers show (kept).</summary>
		public WeekHeaderDisplayStyle WeekHeaderDisplayStyle
		{
			get { return this.weekHeaderDisplayStyle; }
			set { this.weekHeaderDisplayStyle = value; }
		}
	}

	public partial class Outlook2007ColorSchemeCollection
	{
		private Outlook2007ColorScheme baseColorBlack;
		private List<Outlook2007ColorScheme> disallowed = new List<Outlook2007ColorScheme>( );

		/// <summary>The blue scheme (the first, the default).</summary>
		public Outlook2007ColorScheme BaseColorBlue
		{
			get { return this[ 0 ]; }
		}

		/// <summary>The black scheme, added to the collection when first asked for.</summary>
		public Outlook2007ColorScheme BaseColorBlack
		{
			get
			{
				if ( null == this.baseColorBlack )
					this.Add( this.baseColorBlack = new Outlook2007ColorScheme( Color.FromArgb( 64, 64, 64 ) ) );

				return this.baseColorBlack;
			}
		}

		/// <summary>Keeps the scheme from being given to owners by themselves.</summary>
		public void DisallowAutoAssignment( Outlook2007ColorScheme scheme )
		{
			if ( !this.disallowed.Contains( scheme ) )
				this.disallowed.Add( scheme );
		}
	}
}
