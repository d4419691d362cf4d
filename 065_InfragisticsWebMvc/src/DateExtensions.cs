/*
 * Gives a date's UTC offset in milliseconds, with daylight saving taken into account.
 */
using System;

namespace Infragistics.Web.Mvc
{
	internal static class DateExtensions
	{
		internal static double CalculateOffsetWithDaylightSavings(this DateTime dt)
		{
			// Only Local values use the machine's time zone; Utc and Unspecified values return 0.
			if(dt.Kind == DateTimeKind.Local)
				return TimeZoneInfo.Local.GetUtcOffset(dt).TotalMilliseconds;

			return 0;
		}

		internal static double CalculateOffsetWithDaylightSavings(this DateTimeOffset dt)
		{
			// offset already takes into account the daylight savings.
			return dt.Offset.TotalMilliseconds;
		}
	}
}
