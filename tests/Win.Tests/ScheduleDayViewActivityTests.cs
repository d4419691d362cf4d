using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;
using Xunit;

namespace Win.Tests
{
public class ScheduleDayViewActivityTests
{
    /// <summary>
    /// Raises a protected Control mouse handler by name, then pumps messages.
    /// </summary>
    static void Mouse(Control control, string handler, Point at)
    {
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        Application.DoEvents();
    }

    /// <summary>
    /// Yields each element before its descendants, verifying an element's children before walking
    /// them.
    /// </summary>
    static IEnumerable<UIElement> All(UIElement e)
    {
        e.VerifyChildElements(false);
        yield return e;
        foreach (UIElement child in e.ChildElements)
            foreach (UIElement d in All(child))
                yield return d;
    }

    /// <summary>
    /// Single throws when no element or more than one element matches.
    /// </summary>
    static T Find<T>(Control view, Func<T, bool> match) where T : UIElement
        => All(((IUltraControlElement)view).MainUIElement).OfType<T>().Single(match);

    [Fact]
    public void DraggingAnAppointmentsBottomEdgeChangesItsEndAndACancelledEndPutsItBack()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, Size = new Size(400, 500) };
        var form = new Form { ClientSize = new Size(420, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            var phases = new List<string>();
            // Switched on for the second drag; it cancels only the Ending phase, so Beginning and
            // Moving still go through.
            bool cancelEnd = false;
            view.AppointmentResizing += (s, e) =>
            {
                // Each phase is logged with the end time it reports; Beginning reports the
                // unchanged 10:00.
                phases.Add(e.Phase + " " + e.ResizeType + " " + e.NewDateTime.ToString("HH:mm"));
                e.Cancel = cancelEnd && e.Phase == AppointmentResizePhase.Ending;
            };
            Func<DateTime, Rectangle> slot = t => Find<TimeSlotUIElement>(view, x => x.StartDateTime == t).Rect;
            Func<Rectangle> shown = () => Find<AppointmentUIElement>(view, x => x.Appointment == standup).Rect;

            // the bottom edge dragged down to the 11:00 slot: the appointment ends at 11:30, still starting at 9:00
            Point edge = new Point(shown().X + 10, shown().Bottom - 1);
            // Five pixels into the 11:00 half-hour slot; the end snaps to the end of that slot,
            // 11:30.
            Point to = new Point(edge.X, slot(day.AddHours(11)).Y + 5);
            Mouse(view, "OnMouseDown", edge);
            Mouse(view, "OnMouseMove", to);
            Mouse(view, "OnMouseUp", to);
            Assert.Equal(day.AddHours(9), standup.StartDateTime);
            Assert.Equal(day.AddHours(11.5), standup.EndDateTime);
            // The drawn bottom edge meets the top of the 11:30 slot.
            Assert.Equal(slot(day.AddHours(11.5)).Y, shown().Bottom);
            Assert.Equal(new[] { "Beginning EndTimeSlotKey 10:00", "Moving EndTimeSlotKey 11:30", "Ending EndTimeSlotKey 11:30" }, phases);
            Assert.Equal(new[] { standup }, view.SelectedAppointments);

            // a resize whose end is cancelled gives the appointment back its times
            cancelEnd = true;
            // Recomputed because the bottom edge now sits at 11:30.
            edge = new Point(shown().X + 10, shown().Bottom - 1);
            Mouse(view, "OnMouseDown", edge);
            Mouse(view, "OnMouseMove", new Point(edge.X, slot(day.AddHours(13)).Y + 5));
            // During Moving the appointment already carries the new end of 13:30; the cancelled
            // Ending restores 11:30.
            Assert.Equal(day.AddHours(13.5), standup.EndDateTime);
            Mouse(view, "OnMouseUp", new Point(edge.X, slot(day.AddHours(13)).Y + 5));
            Assert.Equal(day.AddHours(9), standup.StartDateTime);
            Assert.Equal(day.AddHours(11.5), standup.EndDateTime);
        }
        finally
        {
            // Closed in finally so a failed assert does not leave the form open.
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void DraggingAnAllDayEventsRightEdgeToAnotherDayEndsItThere()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        // An all-day event starting and ending on the same day covers only that day.
        Appointment off = info.Appointments.Add(day, day, "Off");
        off.AllDayEvent = true;
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, VisibleDayCount = 4, Size = new Size(600, 500) };
        var form = new Form { ClientSize = new Size(620, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            var phases = new List<AppointmentResizePhase>();
            view.AppointmentResizing += (s, e) => phases.Add(e.Phase);
            Rectangle shown = Find<AllDayEventUIElement>(view, x => x.Appointment == off).Rect;
            Rectangle third = Find<DayAreaUIElement>(view, x => x.Day == day.AddDays(2)).Rect;

            Point edge = new Point(shown.Right - 1, shown.Y + shown.Height / 2);
            // Dropped in the middle of the third visible day; the end becomes midnight after it,
            // day + 3.
            Point to = new Point(third.X + third.Width / 2, edge.Y);
            Mouse(view, "OnMouseDown", edge);
            Mouse(view, "OnMouseMove", to);
            Mouse(view, "OnMouseUp", to);
            Assert.Equal(day, off.StartDateTime);
            Assert.Equal(day.AddDays(3), off.EndDateTime);
            Assert.Equal(new[] { AppointmentResizePhase.Beginning, AppointmentResizePhase.Moving, AppointmentResizePhase.Ending }, phases.ToArray());
            // The drawn event reaches to within 6 pixels of the third day's right edge.
            Assert.InRange(Find<AllDayEventUIElement>(view, x => x.Appointment == off).Rect.Right, third.Right - 6, third.Right);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void Office2007AppointmentsTakeTheirOwnersSchemeOnlyWhenGroupedByOwner()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Owner ann = info.Owners.Add("ann", "Ann");
        var green = new Outlook2007ColorScheme(Color.SeaGreen);
        ann.Outlook2007ColorScheme = green;
        Appointment appt = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        appt.Owner = ann;
        // The view is never shown; appearance resolution is called directly.
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, ViewStyle = ViewStyle.Office2007 };

        Func<Color> back = () =>
        {
            var data = new AppearanceData();
            // Only the back color is asked to be resolved.
            var props = AppearancePropFlags.BackColor;
            view.ResolveAppointmentAppearance(appt, ref data, ref props, false);
            return data.BackColor;
        };

        // Without owner grouping the owner's scheme is ignored and the default scheme applies.
        Assert.Equal(view.CalendarLook.Outlook2007ColorSchemes.DefaultScheme.AppointmentBackColor, back());
        view.GroupingStyle = DayViewGroupingStyle.SplitGroupedDaysHorizontally;
        Assert.Equal(green.AppointmentBackColor, back());
        // the appointment's own appearance comes before the scheme
        appt.Appearance.BackColor = Color.Plum;
        // Compared as ARGB because Color equality also compares the known-color name.
        Assert.Equal(Color.Plum.ToArgb(), back().ToArgb());
    }
    [Fact]
    public void GroupedByOwnerEachOwnersAppointmentsShowInTheirGroupAndTypingThereMakesTheOwnersAppointment()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        // The unassigned owner is hidden so that only Ann and Bob get groups.
        info.Owners.UnassignedOwner.Visible = false;
        Owner ann = info.Owners.Add("ann", "Ann");
        Owner bob = info.Owners.Add("bob", "Bob");
        Appointment a = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Ann's");
        a.Owner = ann;
        Appointment b = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Bob's");
        b.Owner = bob;
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, VisibleDayCount = 2, Size = new Size(600, 500) };
        var form = new Form { ClientSize = new Size(620, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            view.GroupingStyle = DayViewGroupingStyle.SplitGroupedDaysHorizontally;
            Application.DoEvents();
            var headers = All(((IUltraControlElement)view).MainUIElement).OfType<OwnerHeaderUIElement>().ToList();
            Assert.Equal(new[] { ann, bob }, headers.Select(h => h.Owner));
            Func<Owner, Rectangle> column = o => Find<DayAreaUIElement>(view, x => x.Owner == o && x.Day == day).Rect;
            Func<Appointment, Rectangle> shown = x => Find<AppointmentUIElement>(view, e => e.Appointment == x).Rect;

            // each owner's appointment is in its owner's column, Bob's group right of Ann's two days
            Assert.True(column(ann).Contains(shown(a)));
            Assert.True(column(bob).Contains(shown(b)));
            Assert.True(column(bob).X >= headers[0].Rect.Right - 1);
            // Two owners times two visible days gives four day areas.
            Assert.Equal(4, All(((IUltraControlElement)view).MainUIElement).OfType<DayAreaUIElement>().Count());

            // a slot pressed in Bob's group and typed over makes Bob's appointment there
            Rectangle slot = Find<TimeSlotUIElement>(view, x => x.StartDateTime == day.AddHours(14) && column(bob).Contains(x.Rect)).Rect;
            Mouse(view, "OnMouseDown", new Point(slot.X + 20, slot.Y + slot.Height / 2));
            Mouse(view, "OnMouseUp", new Point(slot.X + 20, slot.Y + slot.Height / 2));
            // Typing into the selected slot starts a new appointment with the typed text as its
            // subject.
            typeof(UltraDayView).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyPressEventArgs('M') });
            Appointment made = info.Appointments.Cast<Appointment>().Single(x => x.Subject == "M");
            Assert.Same(bob, made.Owner);
            Assert.Equal(day.AddHours(14), made.StartDateTime);
            Assert.True(column(bob).Contains(shown(made)));
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }
}
}
