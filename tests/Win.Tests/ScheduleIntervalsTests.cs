using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Win.Tests
{
public class ScheduleIntervalsTests
{
    [Fact]
    public void IntervalsSortDescendingBySpanThenAscendingByResolutionAndCreationOrder()
    {
        var collection = new DateTimeIntervalsCollectionBase();
        var day = new DateTimeInterval(1, TimeScaleResolution.Day);
        var hour = new DateTimeInterval(1, TimeScaleResolution.Hour);
        var hourAgain = new DateTimeInterval(1, TimeScaleResolution.Hour);
        var sixtyMinutes = new DateTimeInterval(60, TimeScaleResolution.Minute);
        var halfHour = new DateTimeInterval(30, TimeScaleResolution.Minute);
        foreach (var interval in new[] { day, hour, hourAgain, sixtyMinutes, halfHour })
            collection.InternalAdd(interval);

        collection.DirtySort();

        // longest first; equal spans keep the smaller resolution, then the earlier item, first
        var expected = new[] { day, sixtyMinutes, hour, hourAgain, halfHour };
        Assert.True(expected.SequenceEqual((IEnumerable<DateTimeInterval>)collection)); // by reference
        // the order is kept between reads and by a second sort
        Assert.Equal(5, collection.Count);
        Assert.Same(hour, collection[2]);
        Assert.Equal(3, collection.IndexOf(hourAgain));
        collection.DirtySort();
        Assert.True(expected.SequenceEqual((IEnumerable<DateTimeInterval>)collection)); // by reference
    }
}
}
