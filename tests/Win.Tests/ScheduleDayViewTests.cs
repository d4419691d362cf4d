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
public class ScheduleDayViewTests
{
    /// <summary>
    /// Raises a protected Control mouse handler with the given buttons, left by default, then pumps
    /// messages.
    /// </summary>
    static void Mouse(Control control, string handler, Point at, MouseButtons buttons = MouseButtons.Left)
    {
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(buttons, 1, at.X, at.Y, 0) });
        Application.DoEvents();
    }

    /// <summary>
    /// Calls a non-public UltraDayView handler by reflection; unlike Mouse it does not pump
    /// messages afterwards.
    /// </summary>
    static void Invoke(Control control, string handler, EventArgs e)
    {
        typeof(UltraDayView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Walks the element tree with a stack, verifying children before reading them. The list is not
    /// in visual order, so callers match by type and condition.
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

    /// <summary>
    /// Integer division rounds the center down.
    /// </summary>
    static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

    [Fact]
    public void DayViewShowsAppointmentsAtTheirTimesAndCreatesMovesAndDeletesThem()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        // Review overlaps Standup from 9:30, and Trip runs across three days, so it is expected in
        // the all-day area.
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        Appointment review = info.Appointments.Add(day.AddHours(9.5), day.AddHours(11), "Review");
        Appointment holiday = info.Appointments.Add(day, day, "Holiday");
        holiday.AllDayEvent = true;
        Appointment trip = info.Appointments.Add(day.AddHours(10), day.AddDays(2).AddHours(9), "Trip");

        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, VisibleDayCount = 3, Size = new Size(600, 500) };
        var form = new Form { ClientSize = new Size(620, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            Func<DateTime, TimeSlotUIElement> slot = t => All(view).OfType<TimeSlotUIElement>().Single(s => s.StartDateTime == t);
            // Matches timed and all-day elements alike; null once the appointment is no longer
            // drawn.
            Func<Appointment, UIElement> shown = a => All(view).SingleOrDefault(e => (e is AppointmentUIElement || e is AllDayEventUIElement) && e.GetContext(typeof(Appointment), false) == a);

            // the timed appointments start at their slots, side by side where they overlap
            Assert.Equal(slot(day.AddHours(9)).Rect.Y, shown(standup).Rect.Y);
            Assert.Equal(slot(day.AddHours(9.5)).Rect.Y, shown(review).Rect.Y);
            Assert.Equal(slot(day.AddHours(11)).Rect.Y, shown(review).Rect.Bottom);
            // Overlapping appointments sit side by side; 2 pixels are allowed for shared borders.
            Assert.True(shown(review).Rect.X > shown(standup).Rect.Right - 2);
            // the all-day event and the one over two days are in the all-day area, over their days
            Assert.IsType<AllDayEventUIElement>(shown(holiday));
            Assert.IsType<AllDayEventUIElement>(shown(trip));
            int dayWidth = slot(day.AddHours(9)).Rect.Width;
            Assert.InRange(shown(holiday).Rect.Width, dayWidth - 6, dayWidth);
            // Trip covers the 10th to the 12th, three of the visible day widths.
            Assert.InRange(shown(trip).Rect.Width, 3 * dayWidth - 6, 3 * dayWidth);

            // dragging over 14:00 to 15:00 selects 14:00-15:30; typing creates an appointment there
            Mouse(view, "OnMouseDown", Center(slot(day.AddHours(14)).Rect));
            // The drag ends on the 15:00 slot, so the selection includes that slot and ends at
            // 15:30.
            Mouse(view, "OnMouseMove", Center(slot(day.AddHours(15)).Rect));
            Mouse(view, "OnMouseUp", Center(slot(day.AddHours(15)).Rect));
            Assert.Equal(day.AddHours(14), view.SelectedTimeSlotRange.StartDateTime);
            Assert.Equal(day.AddHours(15.5), view.SelectedTimeSlotRange.EndDateTime);
            foreach (char c in "Lunch")
                Invoke(view, "OnKeyPress", new KeyPressEventArgs(c));
            // Enter commits the typed subject as a new appointment over the selected range.
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Appointment lunch = info.Appointments.Cast<Appointment>().Single(a => a.Subject == "Lunch");
            Assert.Equal(day.AddHours(14), lunch.StartDateTime);
            Assert.Equal(day.AddHours(15.5), lunch.EndDateTime);
            Assert.Equal(slot(day.AddHours(14)).Rect.Y, shown(lunch).Rect.Y);

            // dragging the standup from its 9:30 slot to the next day's 10:30 slot moves it by a day and an hour
            Point grab = new Point(shown(standup).Rect.X + 8, slot(day.AddHours(9.5)).Rect.Y + 3);
            // Grabbed at 9:30 and dropped on 10:30 the next day: the offset of a day and an hour
            // moves 9:00-10:00 to 10:00-11:00.
            Point drop = Center(slot(day.AddDays(1).AddHours(10.5)).Rect);
            Mouse(view, "OnMouseDown", grab);
            Mouse(view, "OnMouseMove", drop);
            Mouse(view, "OnMouseUp", drop);
            Assert.Equal(day.AddDays(1).AddHours(10), standup.StartDateTime);
            Assert.Equal(day.AddDays(1).AddHours(11), standup.EndDateTime);
            Assert.Equal(slot(day.AddDays(1).AddHours(10)).Rect.Y, shown(standup).Rect.Y);

            // the moved appointment is selected; Delete removes it from the calendar info
            Assert.Equal(new[] { standup }, view.SelectedAppointments);
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.DoesNotContain(standup, info.Appointments.Cast<Appointment>());
            Assert.Null(shown(standup));
            // Four at the start, plus Lunch, minus Standup leaves four.
            Assert.Equal(4, info.Appointments.Count);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void CancelledBeforeEventsKeepAppointmentsUntilTheEventManagerDisablesTheBeforeGroup()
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
            var raised = new List<string>();
            // Every before event is cancelled and logged, so neither the drag nor Delete may
            // change the appointments.
            view.BeforeAppointmentsDeleted += (s, e) => { raised.Add("delete " + e.Appointments.Single().Subject); e.Cancel = true; };
            view.BeforeAppointmentsMoved += (s, e) => { raised.Add("move"); e.Cancel = true; };
            view.AppointmentsDragComplete += (s, e) => raised.Add("complete canceled=" + e.Canceled);
            Func<DateTime, TimeSlotUIElement> slot = t => All(view).OfType<TimeSlotUIElement>().Single(x => x.StartDateTime == t);

            Point grab = new Point(slot(day.AddHours(9)).Rect.X + 12, slot(day.AddHours(9)).Rect.Y + 3);
            Point drop = Center(slot(day.AddHours(12)).Rect);
            Mouse(view, "OnMouseDown", grab);
            // No mouse move between down and up; the move is still attempted and cancelled.
            Mouse(view, "OnMouseUp", drop);
            Assert.Equal(day.AddHours(9), standup.StartDateTime);
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Contains(standup, info.Appointments.Cast<Appointment>());
            Assert.Equal(new[] { "move", "complete canceled=True", "delete Standup" }, raised);

            // with the before events disabled the cancelling handlers are not asked: the drag moves, Delete deletes
            view.EventManager.SetEnabled(DayViewEventGroups.BeforeEvents, false);
            // Disabling the before group leaves the other events, such as
            // AppointmentsDragComplete, enabled.
            Assert.False(view.EventManager.IsEnabled(DayViewEventIds.BeforeAppointmentsDeleted));
            Assert.True(view.EventManager.IsEnabled(DayViewEventIds.AppointmentsDragComplete));
            Mouse(view, "OnMouseDown", grab);
            Mouse(view, "OnMouseUp", drop);
            Assert.Equal(day.AddHours(12), standup.StartDateTime);
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Empty(info.Appointments.Cast<Appointment>());
            // Only one new entry appears: the disabled before events are not raised at all.
            Assert.Equal(new[] { "move", "complete canceled=True", "delete Standup", "complete canceled=False" }, raised);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void ArrowKeysMoveTheSelectionThroughTheDayViewKeyMappingsExceptWhileTyping()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, VisibleDayCount = 2, Size = new Size(500, 500) };
        var form = new Form { ClientSize = new Size(520, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            var actions = new List<UltraDayViewAction>();
            view.AfterPerformAction += (s, e) => actions.Add(e.Action);
            Func<DateTime, TimeSlotUIElement> slot = t => All(view).OfType<TimeSlotUIElement>().Single(x => x.StartDateTime == t);
            Action<Keys> key = k => Invoke(view, "OnKeyDown", new KeyEventArgs(k));

            // Starts with the 12:00 slot selected.
            Mouse(view, "OnMouseDown", Center(slot(day.AddHours(12)).Rect));
            Mouse(view, "OnMouseUp", Center(slot(day.AddHours(12)).Rect));
            key(Keys.Down);
            Assert.Equal(day.AddHours(12.5), view.SelectedTimeSlotRange.StartDateTime);
            key(Keys.Right);
            Assert.Equal(day.AddDays(1).AddHours(12.5), view.SelectedTimeSlotRange.StartDateTime);
            // past the last visible day the view scrolls a day on
            key(Keys.Right);
            // With two visible days, moving past the last one scrolls the first visible day
            // forward by one.
            Assert.Equal(day.AddDays(2).AddHours(12.5), view.SelectedTimeSlotRange.StartDateTime);
            Assert.Equal(day.AddDays(1), view.FirstVisibleDay);

            // while a new appointment's subject is typed, the arrows are no actions: Escape drops it
            Invoke(view, "OnKeyPress", new KeyPressEventArgs('X'));
            // CurrentState is a set of flags, so only the AppointmentInEdit bit is tested.
            Assert.Equal(UltraDayViewState.AppointmentInEdit, view.CurrentState & UltraDayViewState.AppointmentInEdit);
            key(Keys.Down);
            Assert.Equal(day.AddDays(2).AddHours(12.5), view.SelectedTimeSlotRange.StartDateTime);
            key(Keys.Escape);
            // Escape discards the appointment being typed, leaving only Standup.
            Assert.Equal(new[] { standup }, info.Appointments.Cast<Appointment>());

            // with an appointment selected, Up selects the slot before it
            view.FirstVisibleDay = day;
            // Pumps messages so the elements are rebuilt for the new first day before being
            // searched.
            Application.DoEvents();
            var shown = All(view).OfType<AppointmentUIElement>().Single(a => a.Appointment == standup);
            Mouse(view, "OnMouseDown", new Point(shown.Rect.X + 8, shown.Rect.Y + 3));
            Mouse(view, "OnMouseUp", new Point(shown.Rect.X + 8, shown.Rect.Y + 3));
            key(Keys.Up);
            // Up from the 9:00 appointment selects the 8:30 slot and clears the appointment
            // selection.
            Assert.Equal(day.AddHours(8.5), view.SelectedTimeSlotRange.StartDateTime);
            Assert.Empty(view.SelectedAppointments);

            // The Down pressed while typing is missing here: it raised no action.
            Assert.Equal(new[] { UltraDayViewAction.NextTimeSlot, UltraDayViewAction.SameTimeSlotNextDay, UltraDayViewAction.SameTimeSlotNextDay,
                UltraDayViewAction.EndCurrentEditDiscardChanges, UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment }, actions.ToArray());
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void TabSelectsTheNextAppointmentShowingItsDayUntilTheLastOne()
    {
        DateTime day = new DateTime(2026, 3, 10);
        var info = new UltraCalendarInfo();
        Appointment standup = info.Appointments.Add(day.AddHours(9), day.AddHours(10), "Standup");
        // Review is three days on, outside the single visible day.
        Appointment review = info.Appointments.Add(day.AddDays(3).AddHours(11), day.AddDays(3).AddHours(12), "Review");
        var view = new UltraDayView { CalendarInfo = info, FirstVisibleDay = day, Size = new Size(400, 500) };
        var form = new Form { ClientSize = new Size(420, 520) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            // IsInputKey tells whether Tab is kept by the view or passed on to move focus.
            Func<bool> tabIsInput = () => (bool)typeof(UltraDayView).GetMethod("IsInputKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { Keys.Tab });

            Assert.True(tabIsInput());
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Tab));
            Assert.Equal(new[] { standup }, view.SelectedAppointments);
            Invoke(view, "OnKeyDown", new KeyEventArgs(Keys.Tab));
            Assert.Equal(new[] { review }, view.SelectedAppointments);
            // Selecting Review by Tab scrolls the view to Review's day.
            Assert.Equal(day.AddDays(3), view.FirstVisibleDay);

            // past the last appointment Tab leaves the view
            Assert.False(tabIsInput());
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }
}
}
