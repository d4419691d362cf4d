using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;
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

		[Fact]
		public void ScheduleCanvasViewsShowTheSampleAppointmentsAndTasks()
		{
			using (var form = new Form())
			using (var schedule = new ScheduleUC())
			{
				schedule.CalendarInfo = new UltraCalendarInfo();
				schedule.Dock = DockStyle.Fill;
				form.Controls.Add(schedule);
				form.Show();
				Application.DoEvents();

				UltraCalendarInfo info = schedule.CalendarInfo;
				// The sample rows are bound: owners, appointments with their owners, the two task trees.
				Assert.True(info.Owners.Exists("Morgan"));
				Assert.True(info.Appointments.Count >= 5);
				Assert.All(info.Appointments.Cast<Appointment>(), a => Assert.NotNull(a.Owner));
				Assert.Equal(RecurrencePatternFrequency.Weekly, info.Appointments[0].Recurrence.PatternFrequency);
				Assert.Same(info, Find<UltraDayView>(schedule).CalendarInfo);
				Assert.Same(info, Find<UltraWeekView>(schedule).CalendarInfo);

				UltraGanttView gantt = Find<UltraGanttView>(schedule);
				Project project = gantt.Project;
				Assert.Same(info.Projects[1], project);
				var rows = project.GetTasksInOutlineOrder();
				Assert.Equal(10, rows.Count);
				Assert.Equal(2, info.Tasks.Count);
				Assert.Contains(project.TaskFromRowNumber(4), project.TaskFromRowNumber(3).Predecessors);
			}
		}
	}
}
