using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.WeekMonthView;
using Xunit;

namespace AppStylist.Tests
{
	// The schedule canvas's control, opened as the canvas holds it (docked in a form) with the
	// calendar info its views share.
	public class ScheduleCanvasTests
	{
		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					return (T)c;
				T inner = Find<T>(c);
				if (inner != null)
					return inner;
			}
			return null;
		}

		static List<UIElement> All(Control control)
		{
			var found = new List<UIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(((IUltraControlElement)control).MainUIElement);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		[Fact]
		public void ScheduleCanvasViewsShowTheSampleAppointmentsAndTasks()
		{
			using (var form = new Form())
			using (var schedule = new ScheduleUC())
			{
				schedule.CalendarInfo = new UltraCalendarInfo();
				schedule.Dock = DockStyle.Fill;
				form.Size = new System.Drawing.Size(1000, 700);
				form.Controls.Add(schedule);
				form.Show();
				Application.DoEvents();

				UltraCalendarInfo info = schedule.CalendarInfo;
				// The sample rows are bound: owners, appointments with their owners, the two task trees.
				Assert.True(info.Owners.Exists("Morgan"));
				Assert.Equal(25, info.Appointments.Count);
				Assert.All(info.Appointments.Cast<Appointment>(), a => Assert.NotNull(a.Owner));
				Assert.Equal(RecurrencePatternFrequency.Weekly, info.Appointments[0].Recurrence.PatternFrequency);
				Assert.Same(info, Find<UltraDayView>(schedule).CalendarInfo);
				UltraWeekView week = Find<UltraWeekView>(schedule);
				Assert.Same(info, week.CalendarInfo);
				// The week view draws today's sample all-day appointments.
				Assert.Contains(All(week).OfType<DayGridAppointmentUIElement>(), e => e.Appointment.AllDayEvent && ((DayGridDayUIElement)e.Parent).Day == DateTime.Today);

				UltraGanttView gantt = Find<UltraGanttView>(schedule);
				Project project = gantt.Project;
				Assert.Same(info.Projects[1], project);
				var rows = project.GetTasksInOutlineOrder();
				Assert.Equal(10, rows.Count);
				Assert.Equal(2, info.Tasks.Count);
				Assert.Contains(project.TaskFromRowNumber(4), project.TaskFromRowNumber(3).Predecessors);

				// The Gantt tab draws a bar for each of the project's tasks.
				Find<Infragistics.Win.UltraWinTabControl.UltraTabControl>(schedule).SelectedTab = Find<Infragistics.Win.UltraWinTabControl.UltraTabControl>(schedule).Tabs[3];
				Application.DoEvents();
				Assert.Equal(10, All(gantt).OfType<TaskBarUIElement>().Select(e => e.Task).Distinct().Count());
			}
		}
	}
}
