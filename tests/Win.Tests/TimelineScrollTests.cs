using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Xunit;

namespace Win.Tests
{
public class TimelineScrollTests
{
    /// <summary>
    /// A depth-first walk of the whole element tree. VerifyChildElements builds each element's
    /// children before they are read.
    /// </summary>
    static List<UIElement> All(Control control)
    {
        var found = new List<UIElement>();
        var stack = new Stack<UIElement>();
        stack.Push(((IUltraControlElement)control).MainUIElement);
        while (stack.Count > 0)
        {
            UIElement e = stack.Pop();
            e.VerifyChildElements(false);
            found.Add(e);
            foreach (UIElement child in e.ChildElements)
                stack.Push(child);
        }
        return found;
    }

    [Fact]
    public void WheelStepsTheTimeAxisAColumnAndATrackClickPagesIt()
    {
        DateTime day = new DateTime(2026, 3, 10);
        // At 60 px a column, the 600-wide view shows ten columns, one hour each.
        var view = new UltraTimelineView { VisibleStart = day.AddHours(8), ColumnWidth = 60, Size = new Size(600, 200) };
        var form = new Form { ClientSize = new Size(620, 220) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            var changes = new List<VisibleDateTimeRangeChangedEventArgs>();
            view.VisibleDateTimeRangeChanged += (s, e) => changes.Add(e);
            // The text of the leftmost column header.
            Func<string> firstHeader = () => All(view).OfType<ColumnHeaderUIElement>().OrderBy(h => h.Rect.X).First().Text;
            Assert.Equal(day.AddHours(8).ToString("t"), firstHeader());

            // a wheel notch down over the appointments moves the axis one column (an hour) later
            var onWheel = typeof(UltraTimelineView).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
            // A delta of -120 is one wheel notch down.
            onWheel.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.None, 0, 300, 100, -120) });
            Assert.Equal(day.AddHours(9), view.VisibleStart);
            Assert.Equal(day.AddHours(9).ToString("t"), firstHeader());
            Assert.Equal(VisibleDateTimeRangeChangedReason.ScrollPosition, changes.Single().Reason);
            Assert.Equal(day.AddHours(9), changes.Single().VisibleDateTimeRange.StartDateTime);

            // a click on the scroll bar's track right of the thumb pages by the ten columns in view
            var bar = All(view).OfType<TimelineScrollBarUIElement>().Single();
            // 2 px left of the bar's right end, on the track past the thumb.
            Point p = new Point(bar.Rect.Right - 2, bar.Rect.Y + bar.Rect.Height / 2);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            // A page is the ten columns in view: 9 + 10 = 19 hours.
            Assert.Equal(day.AddHours(19), view.VisibleStart);
            Assert.Equal(day.AddHours(19).ToString("t"), firstHeader());
            // One change for the wheel step and one for the page.
            Assert.Equal(2, changes.Count);
        }
        finally
        {
            // In finally, so the form goes even when an assert fails.
            form.Close();
            form.Dispose();
        }
    }
}
}
