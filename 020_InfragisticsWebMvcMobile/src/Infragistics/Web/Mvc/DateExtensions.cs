/*
 * Returns a DateTime's offset from UTC in milliseconds. UTC values use the UTC zone, and any other
 * Kind uses the local zone. The base offset gets the daylight delta of each adjustment rule whose
 * date range contains the date, but only while daylight time is in effect. For example, a base of
 * +1h (3,600,000) plus a 1h delta gives 7,200,000.
 */
using System;
using Infragistics.Web.Mvc.Mobile;

namespace Infragistics.Web.Mvc
{
    internal static class DateExtensions
    {
        internal static double CalculateOffsetWithDaylightSavings(DateTime dt)
        {
            var timeZone = dt.Kind == DateTimeKind.Utc ? TimeZoneInfo.Utc : TimeZoneInfo.Local;
            double offset;
            var baseOffset = timeZone.BaseUtcOffset;

            offset = baseOffset.TotalMilliseconds;

            if (timeZone.SupportsDaylightSavingTime && timeZone.IsDaylightSavingTime(dt))
            {
                var adjustmentRules = timeZone.GetAdjustmentRules();

                foreach (var adjustmentRule in adjustmentRules)
                {
                    if (dt >= adjustmentRule.DateStart && dt <= adjustmentRule.DateEnd)
                    {
                        offset += adjustmentRule.DaylightDelta.TotalMilliseconds;
                    }
                }
            }

            return offset;
        }
    }
}
