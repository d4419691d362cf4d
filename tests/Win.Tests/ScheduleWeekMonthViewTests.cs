using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.WeekMonthView;
using Xunit;

namespace Win.Tests
{
public class ScheduleWeekMonthViewTests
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

    // The days (in order) on which the view lists the appointment.
    static DateTime[] DaysShowing(Control view, Appointment appt) =>
        All(view).OfType<DayGridAppointmentUIElement>().Where(e => e.Appointment == appt)
            .Select(e => ((DayGridDayUIElement)e.Parent).Day).OrderBy(d => d).ToArray();

    [Fact]
    public void WeekAndMonthViewsListAppointmentsOnTheirDays()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        Appointment review = info.Appointments.Add(day.AddHours(9.5), day.AddHours(11), "Review");
        // Start and end are both midnight of the next day. Marked all-day, it is listed on that
        // one day.
        Appointment holiday = info.Appointments.Add(day.AddDays(1), day.AddDays(1), "Holiday");
        holiday.AllDayEvent = true;
        // The trip runs from 10:00 on the 11th to 9:00 on the 13th, so it is listed on each of the
        // three days it touches.
        Appointment trip = info.Appointments.Add(day.AddDays(1).AddHours(10), day.AddDays(3).AddHours(9), "Trip");

        var week = new UltraWeekView { CalendarInfo = info, FirstVisibleDay = day, Size = new Size(500, 400) };
        var month = new UltraMonthViewSingle { CalendarInfo = info, VisibleMonth = day, Size = new Size(560, 420), Top = 400 };
        var form = new Form { ClientSize = new Size(580, 840) };
        form.Controls.Add(week);
        form.Controls.Add(month);
        form.Show();
        try
        {
            Application.DoEvents();
            foreach (Control view in new Control[] { week, month })
            {
                Assert.Equal(new[] { day }, DaysShowing(view, standup));
                Assert.Equal(new[] { day.AddDays(1) }, DaysShowing(view, holiday));
                Assert.Equal(new[] { day.AddDays(1), day.AddDays(2), day.AddDays(3) }, DaysShowing(view, trip));
                // the day's entries in start order, the start time before the subject
                var entries = All(view).OfType<DayGridAppointmentUIElement>().Where(e => ((DayGridDayUIElement)e.Parent).Day == day).OrderBy(e => e.Rect.Y).ToList();
                Assert.Equal(new[] { standup, review }, entries.Select(e => e.Appointment));
                // A timed entry's text is its start time in the short "t" pattern, then a space,
                // then the subject.
                Assert.Equal(day.AddHours(9).ToString("t") + " Standup", entries[0].Text);
            }

            // the week is the seven days of the week holding the day; the month view six weeks from the month's first week
            var weekDays = All(week).OfType<DayGridDayUIElement>().Select(d => d.Day).OrderBy(d => d).ToList();
            Assert.Equal(7, weekDays.Count);
            Assert.InRange(day, weekDays[0], weekDays[6]);
            var monthDays = All(month).OfType<DayGridDayUIElement>().Select(d => d.Day).OrderBy(d => d).ToList();
            // Six weeks of seven days is 42 day elements.
            Assert.Equal(42, monthDays.Count);
            // The first row of the month view holds March 1.
            Assert.InRange(new DateTime(2026, 3, 1), monthDays[0], monthDays[6]);

            // clicking a day of the month view selects it
            var target = All(month).OfType<DayGridDayUIElement>().Single(d => d.Day == day.AddDays(5));
            // Clicks inside the cell near its bottom-left corner.
            Point at = new Point(target.Rect.X + 3, target.Rect.Bottom - 3);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(month, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
            Assert.Equal(new[] { day.AddDays(5) }, info.SelectedDays);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }
}
}
