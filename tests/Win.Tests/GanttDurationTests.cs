using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Win.Tests
{
	public class GanttDurationTests
	{
		[Fact]
		public void DurationCellsShowAndTakeDurationsThroughTheColumnsEditor()
		{
			DateTime day = new DateTime(2026, 3, 2);
			var info = new UltraCalendarInfo();
			Project project = info.Projects.Add("Build", day);
			Task design = info.Tasks.Add(day, TimeSpan.FromDays(2), "Design", project);
			using (var form = new Form { ClientSize = new Size(700, 250) })
			{
				var view = new UltraGanttView { Bounds = new Rectangle(0, 0, 700, 250), GridAreaWidth = 400 };
				view.CalendarInfo = info;
				view.Project = project;
				form.Controls.Add(view);
				form.Show();
				// Messages are pumped so the view binds and lays out before its grid is read.
				RealInput.Pump(300);

				// The grid bound again on getting the form's binding context: the column keeps its editor.
				UltraGridCell cell = view.Grid.RowFromTask(design).Cells["Duration"];
				Assert.Same(view.Grid.TimeSpanEditor, cell.Column.Editor);
				Assert.Equal("2 days", cell.Text);

				var errors = new List<string>();
				// Every error is recorded and cancelled, and the Empty assertion below fails if
				// any arose.
				view.Grid.Error += (s, e) => { errors.Add(e.ErrorText); e.Cancel = true; };
				UIElement root = view.Grid.DisplayLayoutUIElement;
				root.VerifyChildElements(true);
				// The cell's element is found by the cell as its context, so the click lands at
				// its centre.
				Rectangle rect = root.GetDescendant(typeof(CellUIElement), cell).Rect;
				RealInput.Click(view.Grid, new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
				Assert.True(view.Grid.IsInEditMode);
				// Tab leaves the cell, writing the typed duration to the task.
				foreach (string key in new[] { "3", "space", "d", "a", "y", "s", "Tab" })
					RealInput.Keys(key);

				Assert.Empty(errors);
				Assert.Equal(TimeSpan.FromDays(3), design.Duration);
				Assert.Equal("3 days", view.Grid.RowFromTask(design).Cells["Duration"].Text);
			}
		}
	}
}
