using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Win.Tests
{
/// <summary>
/// Checks the order a DateTimeIntervalsCollectionBase keeps once sorted, and that enumeration, the
/// indexer and IndexOf all agree on it.
/// </summary>
public class ScheduleIntervalsTests
{
    [Fact]
    public void IntervalsSortDescendingBySpanThenResolutionThenCreationOrder()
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

        // Hour and sixtyMinutes cover the same span, and the hour resolution still goes first. The
        // two equal hour intervals come out with the later-added one first.
        var expected = new[] { day, hourAgain, hour, sixtyMinutes, halfHour };
        Assert.Equal(expected, ((IEnumerable<DateTimeInterval>)collection).ToArray());
        // the order is kept between reads
        Assert.Equal(5, collection.Count);
        // The indexer and IndexOf must give the same order that enumeration gave.
        Assert.Same(hourAgain, collection[1]);
        Assert.Same(hour, collection[2]);
        Assert.Equal(1, collection.IndexOf(hourAgain));
    }
}
}
