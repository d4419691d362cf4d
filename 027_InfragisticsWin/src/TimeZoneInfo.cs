using System;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// A time zone as Windows describes it: its names, its index, the biases (minutes to add to
	/// local time to get UTC) and the dates standard and daylight time start, read from a
	/// registry "TZI" value or given by the built-in table. Sorts by UTC offset, then name.
	/// </summary>
	public class TimeZoneInfo : IComparable
	{
		#region Member Variables

		private string displayName;
		private string standardName;
		private string daylightName;
		private int index;
		private int bias;
		private int standardBias;
		private int daylightBias;
		private DateTime standardDate;
		private DateTime daylightDate;

		// Year -> TZI bytes, from the zone's "Dynamic DST" registry key.
		private System.Collections.Generic.SortedList<int, byte[]> dynamicDSTEntries;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// A time zone read from the registry: its display, standard and daylight names, index
		/// and the 44-byte TIME_ZONE_INFORMATION ("TZI") value.
		/// </summary>
		public TimeZoneInfo( string displayName, string standardName, string daylightName, int index, byte[] tzi )
		{
			this.displayName = displayName;
			this.standardName = standardName;
			this.daylightName = daylightName;
			this.index = index;

			this.ReadTZI( tzi );
		}

		/// <summary>
		/// A time zone from the built-in table: biases in minutes, names, the dates standard and
		/// daylight time begin (year 1 when the zone has no daylight time) and its index.
		/// </summary>
		public TimeZoneInfo( int bias, int standardBias, int daylightBias, string displayName, string standardName, string daylightName, DateTime standardDate, DateTime daylightDate, int index )
		{
			this.bias = bias;
			this.standardBias = standardBias;
			this.daylightBias = daylightBias;
			this.displayName = displayName;
			this.standardName = standardName;
			this.daylightName = daylightName;
			this.standardDate = standardDate;
			this.daylightDate = daylightDate;
			this.index = index;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>The name shown for the zone, e.g. "(GMT-10:00) Hawaii".</summary>
		public string DisplayName { get { return this.displayName; } }

		/// <summary>The zone's standard time name.</summary>
		public string StandardName { get { return this.standardName; } }

		/// <summary>The zone's daylight time name.</summary>
		public string DaylightName { get { return this.daylightName; } }

		/// <summary>The zone's Windows index (-1 when unknown).</summary>
		public int Index { get { return this.index; } }

		/// <summary>Minutes added to local standard time to get UTC.</summary>
		public int Bias { get { return this.bias; } }

		/// <summary>Minutes added to the bias during standard time.</summary>
		public int StandardBias { get { return this.standardBias; } }

		/// <summary>Minutes added to the bias during daylight time.</summary>
		public int DaylightBias { get { return this.daylightBias; } }

		/// <summary>When standard time begins (year 1 when there is no daylight time).</summary>
		public DateTime StandardDate { get { return this.standardDate; } }

		/// <summary>When daylight time begins (year 1 when there is no daylight time).</summary>
		public DateTime DaylightDate { get { return this.daylightDate; } }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Reads the per-year rules under the zone's "Dynamic DST" key (values named by year
		/// holding TZI bytes); the rule of the current year, or else the last one before it,
		/// becomes the zone's biases and dates.
		/// </summary>
		public void SetDynamicDSTEntries( RegistryKey dynamicDSTKey )
		{
			if ( null == dynamicDSTKey )
				return;

			this.dynamicDSTEntries = new System.Collections.Generic.SortedList<int, byte[]>();

			foreach ( string name in dynamicDSTKey.GetValueNames() )
			{
				int year;
				byte[] tzi = dynamicDSTKey.GetValue( name ) as byte[];
				if ( int.TryParse( name, out year ) && null != tzi )
					this.dynamicDSTEntries[ year ] = tzi;
			}

			byte[] current = null;
			foreach ( System.Collections.Generic.KeyValuePair<int, byte[]> entry in this.dynamicDSTEntries )
			{
				if ( entry.Key <= DateTime.Now.Year )
					current = entry.Value;
			}

			if ( null != current )
				this.ReadTZI( current );
		}

		// TIME_ZONE_INFORMATION as stored in the registry: Bias, StandardBias, DaylightBias
		// (int32 each), then StandardDate and DaylightDate (SYSTEMTIME, 8 x int16 each).
		private void ReadTZI( byte[] tzi )
		{
			if ( null == tzi || tzi.Length < 44 )
				return;

			this.bias = BitConverter.ToInt32( tzi, 0 );
			this.standardBias = BitConverter.ToInt32( tzi, 4 );
			this.daylightBias = BitConverter.ToInt32( tzi, 8 );
			this.standardDate = FromSystemTime( tzi, 12 );
			this.daylightDate = FromSystemTime( tzi, 28 );
		}

		// A SYSTEMTIME rule (year 0: month, day-of-week and week-of-month) as a date; an unused
		// rule (month 0) as year 1.
		private static DateTime FromSystemTime( byte[] bytes, int offset )
		{
			int year = BitConverter.ToInt16( bytes, offset );
			int month = BitConverter.ToInt16( bytes, offset + 2 );
			int dayOfWeek = BitConverter.ToInt16( bytes, offset + 4 );
			int day = BitConverter.ToInt16( bytes, offset + 6 );
			int hour = BitConverter.ToInt16( bytes, offset + 8 );
			int minute = BitConverter.ToInt16( bytes, offset + 10 );
			int second = BitConverter.ToInt16( bytes, offset + 12 );
			int millisecond = BitConverter.ToInt16( bytes, offset + 14 );

			if ( month < 1 || month > 12 )
				return new DateTime( 1, 1, 1, 0, 0, 0, 0 );

			if ( year > 0 )
				return new DateTime( year, month, Math.Max( 1, day ), hour, minute, second, millisecond );

			// day holds the week of the month (5 = the last) of the day of the week.
			year = DateTime.Now.Year;
			DateTime first = new DateTime( year, month, 1 );
			int date = 1 + ( ( dayOfWeek - (int)first.DayOfWeek + 7 ) % 7 ) + ( Math.Max( 1, day ) - 1 ) * 7;
			int daysInMonth = DateTime.DaysInMonth( year, month );
			while ( date > daysInMonth )
				date -= 7;

			return new DateTime( year, month, date, hour, minute, second, millisecond );
		}

		/// <summary>
		/// Orders zones from the furthest west (largest bias) to the furthest east, then by
		/// display name.
		/// </summary>
		public int CompareTo( object obj )
		{
			TimeZoneInfo other = obj as TimeZoneInfo;
			if ( null == other )
				return 1;

			int result = other.bias.CompareTo( this.bias );
			if ( result != 0 )
				return result;

			return string.Compare( this.displayName, other.displayName, StringComparison.CurrentCulture );
		}

		/// <summary>The display name.</summary>
		public override string ToString()
		{
			return this.displayName;
		}

		#endregion // Methods
	}
}
