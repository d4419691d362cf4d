using System;
using Infragistics.Win.UltraWinSchedule;
using Xunit;
using SysTimeZone = System.TimeZoneInfo;
using ScheduleTimeZone = Infragistics.Win.UltraWinSchedule.TimeZoneInfo;

namespace Win.Tests
{
public class ScheduleTests
{
    [Fact]
    public void TimeZoneConverterShowsAStandardNameAndLooksItUpAgain()
    {
        var converter = new TimeZoneStandardNameTypeConverter();
        Assert.True(converter.CanConvertTo(null, typeof(ScheduleTimeZone)));

        // The UTC zone's standard name is used because that zone exists on every machine.
        string name = SysTimeZone.Utc.StandardName;
        var zone = (ScheduleTimeZone)converter.ConvertTo(null, null, name, typeof(ScheduleTimeZone));
        Assert.NotNull(zone);
        // Converting the zone back to a string gives the same name that looked it up.
        Assert.Equal(name, converter.ConvertTo(null, null, zone, typeof(string)));

        // an unknown name gives no zone rather than an exception
        Assert.Null(converter.ConvertTo(null, null, "No Such Standard Time", typeof(ScheduleTimeZone)));
        // A null destination type throws instead of returning null.
        Assert.Throws<ArgumentNullException>(() => converter.ConvertTo(null, null, name, null));
    }
}
}
