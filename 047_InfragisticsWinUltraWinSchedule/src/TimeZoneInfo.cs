namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	/// <summary>
	/// A time zone of the schedule, found by its standard name among the zones the system knows.
	/// </summary>
	public class TimeZoneInfo
	{
		private System.TimeZoneInfo zone;

		private TimeZoneInfo( System.TimeZoneInfo zone )
		{
			this.zone = zone;
		}

		/// <summary>The zone's name while no daylight saving time is in effect.</summary>
		public string StandardName
		{
			get { return this.zone.StandardName; }
		}

		/// <summary>The zone's offset from UTC while no daylight saving time is in effect.</summary>
		public TimeSpan BaseUtcOffset
		{
			get { return this.zone.BaseUtcOffset; }
		}

		/// <summary>
		/// Returns the zone whose standard name (or id) is the given name; when there is none, throws
		/// an ArgumentException if throwIfNotFound is true and returns null otherwise.
		/// </summary>
		public static TimeZoneInfo FromStandardName( string standardName, bool throwIfNotFound )
		{
			// UTC and the local zone first: a system may list neither among its zones.
			System.Collections.Generic.List<System.TimeZoneInfo> zones = new System.Collections.Generic.List<System.TimeZoneInfo>( );
			zones.Add( System.TimeZoneInfo.Utc );
			zones.Add( System.TimeZoneInfo.Local );
			zones.AddRange( System.TimeZoneInfo.GetSystemTimeZones( ) );

			foreach ( System.TimeZoneInfo tz in zones )
			{
				if ( tz.StandardName == standardName || tz.Id == standardName )
					return new TimeZoneInfo( tz );
			}

			if ( throwIfNotFound )
				throw new ArgumentException( standardName );

			return null;
		}
	}
}
