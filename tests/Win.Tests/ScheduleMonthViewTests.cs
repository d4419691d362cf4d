using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Xunit;

namespace Win.Tests
{
public class ScheduleMonthViewTests
{
    /// <summary>
    /// Calls the protected mouse handlers by reflection, down then up, so no real input is needed.
    /// DoEvents then runs any queued messages before the caller asserts.
    /// </summary>
    static void ClickAt(Control control, Point at)
    {
        foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        Application.DoEvents();
    }

    /// <summary>
    /// Depth-first walk over every element of the control. Each element's children are verified
    /// before they are read, so the list follows the current layout.
    /// </summary>
    static List<UIElement> All(Control control)
    {
        var root = ((IUltraControlElement)control).MainUIElement;
        root.VerifyChildElements(true);
        var found = new List<UIElement>();
        var stack = new Stack<UIElement>();
        stack.Push(root);
        while (stack.Count > 0)
        {
            UIElement e = stack.Pop();
            e.VerifyChildElements(true);
            found.Add(e);
            foreach (UIElement child in e.ChildElements)
                stack.Push(child);
        }
        return found;
    }

    /// <summary>
    /// Uses integer division: a rectangle at X=10 that is 5 wide gives X=12.
    /// </summary>
    static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

    [Fact]
    public void MonthViewMultiScrollsByMonthAndYearButtonsAndClickingADaySelectsIt()
    {
        var info = new UltraCalendarInfo();
        // MonthDimensions 2x1 shows two months side by side, March and April 2026.
        var view = new UltraMonthViewMulti { CalendarInfo = info, MonthDimensions = new Size(2, 1), FirstMonth = new DateTime(2026, 3, 1), Size = new Size(600, 260) };
        var form = new Form { ClientSize = new Size(620, 280) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            // Sorted by VisibleMonth.Index, so months[0] is the leftmost month shown.
            var months = All(view).OfType<MonthUIElement>().OrderBy(m => m.VisibleMonth.Index).ToList();
            Assert.Equal(new[] { 3, 4 }, months.Select(m => m.VisibleMonth.Month.MonthNumber));
            Assert.Contains("2026", All(view).OfType<MonthHeaderAreaUIElement>().SelectMany(h => h.ChildElements.OfType<TextUIElement>()).First().Text);

            // the right month button scrolls by the two months shown, the left year button back a year
            var monthNext = All(view).OfType<MonthScrollButtonUIElement>().Single(b => b.ScrollButtonType == ScrollButton.Right);
            ClickAt(view, Center(monthNext.Rect));
            // The month button moves by the number of months shown: two months on from March gives
            // May.
            Assert.Equal(new DateTime(2026, 5, 1), view.FirstMonth);

            var yearBack = All(view).OfType<YearScrollButtonUIElement>().Single(b => b.ScrollButtonType == ScrollButton.Left);
            ClickAt(view, Center(yearBack.Rect));
            // The year button keeps the month and moves the year: May 2026 goes back to May 2025.
            Assert.Equal(new DateTime(2025, 5, 1), view.FirstMonth);

            // a day of the second month (June 2025): clicking selects it, ctrl-less clicking another replaces it
            var day = All(view).OfType<DayUIElement>().Single(d => d.Date == new DateTime(2025, 6, 18));
            ClickAt(view, Center(day.Rect));
            // The clicked day becomes both selected and active.
            Assert.True(info.IsDaySelected(new DateTime(2025, 6, 18)));
            Assert.Equal(new DateTime(2025, 6, 18), info.ActiveDay);

            var other = All(view).OfType<DayUIElement>().Single(d => d.Date == new DateTime(2025, 5, 2));
            ClickAt(view, Center(other.Rect));
            // A click without Ctrl leaves only the newly clicked day in SelectedDays.
            Assert.Equal(new[] { new DateTime(2025, 5, 2) }, info.SelectedDays);

            // the selected day is drawn in the highlight colour
            view.Refresh();
            Application.DoEvents();
            // The day element is looked up again after the refresh rather than reusing the one
            // found before it.
            other = All(view).OfType<DayUIElement>().Single(d => d.Date == new DateTime(2025, 5, 2));
            using (var bmp = new Bitmap(view.Width, view.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, view.Size);
                Assert.Equal(SystemColors.Highlight.ToArgb(), bmp.GetPixel(other.Rect.X + 2, other.Rect.Y + 2).ToArgb());
            }

            // the year button forward stops at MaxDate: scrolling there disables it
            view.MaxDate = new DateTime(2025, 12, 31);
            var yearNext = All(view).OfType<YearScrollButtonUIElement>().Single(b => b.ScrollButtonType == ScrollButton.Right);
            ClickAt(view, Center(yearNext.Rect));
            // Two months are shown and MaxDate falls in December 2025. A full year on from May
            // 2025 stops at November, so December is the last month shown.
            Assert.Equal(new DateTime(2025, 11, 1), view.FirstMonth);
            // The button element is found again after the scroll before its Enabled state is read.
            Assert.False(All(view).OfType<YearScrollButtonUIElement>().Single(b => b.ScrollButtonType == ScrollButton.Right).Enabled);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void ClickingAMonthHeaderShowsTheMonthPopupAndPickingAMonthScrollsToIt()
    {
        var view = new UltraMonthViewMulti { MonthDimensions = new Size(2, 1), FirstMonth = new DateTime(2026, 3, 1), Size = new Size(600, 260) };
        var form = new Form { ClientSize = new Size(620, 280) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            // the second month's header, away from the scroll buttons
            var header = All(view).OfType<MonthHeaderAreaUIElement>().Single(h => h.Rect.X > 100);
            // Only the mouse down goes to the view, just below the header's top edge. The matching
            // mouse up is sent to the popup further down.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.Rect.X + header.Rect.Width / 2, header.Rect.Y + 5, 0) });
            Application.DoEvents();

            // The popup is read from a private field of UltraMonthViewMultiBase, so renaming that
            // field breaks this lookup.
            var popup = (UltraMonthPopupControl)typeof(UltraMonthViewMultiBase).GetField("monthPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.NotNull(popup);
            var items = All(popup).OfType<MonthPopupItemUIElement>().OrderBy(i => i.Index).ToList();
            // the clicked month (April) in the middle, three months before and after it
            Assert.Equal(7, items.Count);
            // With seven items, items[3] is the middle one, the clicked April.
            Assert.Contains(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(4), items[3].Text);
            // Three months before April is January.
            Assert.Contains(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(1), items[0].Text);

            // picking July puts it in the second month's place: the view starts at June
            Point at = new Point(items[6].Rect.X + 5, items[6].Rect.Y + 3);
            // Picking a month takes the mouse up on the popup item.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(popup, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
            Application.DoEvents();
            // July takes the second month's place, so the first month becomes June 2026.
            Assert.Equal(new DateTime(2026, 6, 1), view.FirstMonth);
            // Picking a month also disposes the popup.
            Assert.True(popup.IsDisposed);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void MonthViewKeysMoveTheSelectedDayThroughItsKeyMappingsAndScrollToIt()
    {
        var info = new UltraCalendarInfo();
        var view = new UltraMonthViewMulti { CalendarInfo = info, MonthDimensions = new Size(2, 1), FirstMonth = new DateTime(2026, 3, 1), Size = new Size(600, 260) };
        var form = new Form { ClientSize = new Size(620, 280) };
        form.Controls.Add(view);
        form.Show();
        try
        {
            Application.DoEvents();
            // OnKeyDown is looked up on UltraMonthViewMultiBase, the type that declares the
            // handler used here.
            Action<Keys> key = k => typeof(UltraMonthViewMultiBase).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(k) });
            var day = All(view).OfType<DayUIElement>().Single(d => d.Date == new DateTime(2026, 3, 18));
            ClickAt(view, Center(day.Rect));

            key(Keys.Right);
            // Right moves one day (18 to 19) and Down one week (19 to 26).
            Assert.Equal(new[] { new DateTime(2026, 3, 19) }, info.SelectedDays);
            key(Keys.Down);
            Assert.Equal(new[] { new DateTime(2026, 3, 26) }, info.SelectedDays);
            key(Keys.End);
            // End goes to the last day of the culture's week. March 26 2026 is a Thursday: that
            // gives Saturday the 28th when weeks start on Sunday, Sunday the 29th when they start
            // on Monday.
            DateTime weekEnd = new DateTime(2026, 3, 26).AddDays(6 - ((int)new DateTime(2026, 3, 26).DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7);
            Assert.Equal(new[] { weekEnd }, info.SelectedDays);

            // a month on is still in view; another month on scrolls the view so that it is the last month shown
            key(Keys.PageDown);
            Assert.Equal(weekEnd.AddMonths(1), info.ActiveDay);
            // One PageDown lands in April, still the second month shown, so the view does not
            // scroll.
            Assert.Equal(new DateTime(2026, 3, 1), view.FirstMonth);
            key(Keys.PageDown);
            Assert.Equal(weekEnd.AddMonths(2), info.ActiveDay);
            // The second PageDown lands in May. The view scrolls so May is the last of the two
            // months, starting the view in April.
            Assert.Equal(new DateTime(weekEnd.AddMonths(2).Year, weekEnd.AddMonths(2).Month, 1).AddMonths(-1), view.FirstMonth);
            Assert.True(All(view).OfType<DayUIElement>().Any(d => d.Date == info.ActiveDay));
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }
}
}
