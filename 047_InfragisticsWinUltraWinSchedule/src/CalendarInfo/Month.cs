namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Globalization;

	/// <summary>
	/// A year of the calendar.
	/// </summary>
	public class Year
	{
		private int yearNumber;

		internal Year( int yearNumber )
		{
			this.yearNumber = yearNumber;
		}

		/// <summary>The year's number (2026 ...).</summary>
		public int YearNumber
		{
			get { return this.yearNumber; }
		}
	}

	/// <summary>
	/// A month of a year of the calendar. The calendar info gives one object per month, so months
	/// are compared by reference.
	/// </summary>
	public class Month
	{
		private Year year;
		private int monthNumber;

		internal Month( Year year, int monthNumber )
		{
			this.year = year;
			this.monthNumber = monthNumber;
		}

		/// <summary>The month's number, 1 to 12.</summary>
		public int MonthNumber
		{
			get { return this.monthNumber; }
		}

		/// <summary>The year the month is in.</summary>
		public Year Year
		{
			get { return this.year; }
		}

		/// <summary>The first day of the month.</summary>
		public DateTime FirstDay
		{
			get { return new DateTime( this.year.YearNumber, this.monthNumber, 1 ); }
		}

		/// <summary>The number of days in the month.</summary>
		public int DaysInMonth
		{
			get { return DateTime.DaysInMonth( this.year.YearNumber, this.monthNumber ); }
		}

		/// <summary>False: the calendar info keeps its months.</summary>
		public bool Disposed
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A month of the year in general (January ...), with its name.
	/// </summary>
	public class MonthOfYear
	{
		private int monthNumber;

		internal MonthOfYear( int monthNumber )
		{
			this.monthNumber = monthNumber;
		}

		/// <summary>The month's number, 1 to 12.</summary>
		public int MonthNumber
		{
			get { return this.monthNumber; }
		}

		/// <summary>The month's name in the current culture.</summary>
		public string LongDescription
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName( this.monthNumber ); }
		}
	}

	/// <summary>
	/// The twelve months of the year, indexed by month number (1 to 12).
	/// </summary>
	public class MonthsOfYearCollection
	{
		private MonthOfYear[] months = new MonthOfYear[ 12 ];

		internal MonthsOfYearCollection( )
		{
			for ( int i = 0; i < 12; i++ )
				this.months[ i ] = new MonthOfYear( i + 1 );
		}

		/// <summary>The month with the given number, 1 to 12.</summary>
		public MonthOfYear this[ int monthNumber ]
		{
			get { return this.months[ monthNumber - 1 ]; }
		}
	}
}
