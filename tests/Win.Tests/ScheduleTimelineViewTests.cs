using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Xunit;

namespace Win.Tests
{
public class ScheduleTimelineViewTests
{
    /// <summary>
    /// Depth-first walk over every element of the control, verifying each element before its
    /// children are read.
    /// </summary>
    static List<UIElement> All(Control control)
    {
        var root = ((IUltraControlElement)control).MainUIElement;
        var found = new List<UIElement>();
        var stack = new Stack<UIElement>();
        stack.Push(root);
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
    public void TimelineShowsAppointmentsAlongTheTimeAxis()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        Appointment review = info.Appointments.Add(day.AddHours(9.5), day.AddHours(11), "Review");
        Appointment late = info.Appointments.Add(day.AddHours(20), day.AddHours(21), "Late");

        // With hour columns 60 pixels wide, one pixel is one minute. 600 pixels show ten columns,
        // 8:00 to 18:00.
        var view = new UltraTimelineView { CalendarInfo = info, VisibleStart = day.AddHours(8), ColumnWidth = 60, Size = new Size(600, 200) };
        var form = new Form { ClientSize = new Size(620, 220) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            // Gives null when the appointment has no element in view. It throws if the appointment
            // is drawn twice.
            Func<Appointment, TimelineAppointmentUIElement> shown = a => All(view).OfType<TimelineAppointmentUIElement>().SingleOrDefault(e => e.Activity == a);
            // Ordered by X, so labels[0] is 8:00 and labels[1] is 9:00.
            var labels = All(view).OfType<TimelineHeaderUIElement>().Single().ChildElements.OfType<TextUIElement>().OrderBy(t => t.Rect.X).ToList();
            Assert.Equal(day.AddHours(8).ToString("t"), labels[0].Text);

            // an hour is a column: the standup spans the 9:00 column, the review from half past 9 to 11, a row lower
            Assert.Equal(labels[1].Rect.X, shown(standup).Rect.X);
            Assert.Equal(60, shown(standup).Rect.Width);
            // 9:30 is 30 minutes into the 9:00 column, so 30 pixels in. 9:30 to 11:00 is 90
            // minutes, so 90 pixels wide.
            Assert.Equal(labels[1].Rect.X + 30, shown(review).Rect.X);
            Assert.Equal(90, shown(review).Rect.Width);
            // The review overlaps the standup, so it is placed on a lower row.
            Assert.True(shown(review).Rect.Y > shown(standup).Rect.Y);
            Assert.Equal("Standup", shown(standup).ChildElements.OfType<TextUIElement>().Single().Text);
            Assert.Equal(day.AddHours(9).ToString("t") + " - " + day.AddHours(10).ToString("t"), shown(standup).DateTimeRangeText);
            // 20:00 is past the ten columns in view
            Assert.Null(shown(late));

            view.EnsureDateTimeVisible(day.AddHours(20));
            // After scrolling, XFromTime gives the drawn position of 20:00.
            Assert.Equal(view.XFromTime(day.AddHours(20)), shown(late).Rect.X);
            // The standup has scrolled out of view, so it has no element.
            Assert.Null(shown(standup));

            // clicking selects an appointment
            Rectangle r = shown(late).Rect;
            // The click lands 5 pixels inside the appointment, away from its edges.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0) });
            Assert.Equal(new ActivityBase[] { late }, view.SelectedActivities);
            Assert.True(shown(late).IsSelected);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void TimelineTabWalksTheAppointmentsAndDeleteRemovesTheSelectedOne()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        Appointment late = info.Appointments.Add(day.AddHours(20), day.AddHours(21), "Late");
        var view = new UltraTimelineView { CalendarInfo = info, VisibleStart = day.AddHours(8), Size = new Size(600, 200) };
        var form = new Form { ClientSize = new Size(620, 220) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            Action<Keys> key = k => typeof(UltraTimelineView).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(k) });

            // The first Tab selects the earliest appointment.
            key(Keys.Tab);
            Assert.Equal(new ActivityBase[] { standup }, view.SelectedActivities);
            // the next appointment is out of view: Tab scrolls to it
            key(Keys.Tab);
            Assert.Equal(new ActivityBase[] { late }, view.SelectedActivities);
            Assert.True(view.VisibleStart <= late.StartDateTime && late.StartDateTime < view.VisibleEnd);
            // nothing after the last: Tab is no action then
            Assert.Equal((UltraTimelineViewState)0, view.CurrentState & UltraTimelineViewState.TabKeyNavigatesNext);

            key(Keys.Delete);
            // Delete removes the appointment from the calendar info's collection itself, not only
            // from the view.
            Assert.Equal(new[] { standup }, info.Appointments.Cast<Appointment>());
            Assert.Empty(view.SelectedActivities);
            Assert.Empty(All(view).OfType<TimelineAppointmentUIElement>());
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }
}
}
