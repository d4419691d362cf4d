using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TaskUI;
using Xunit;

namespace Win.Tests
{
	public class TaskDialogTests
	{
		// Opens the task dialog for the task as the Gantt view's context menu does and, once it is shown,
		// runs the action on it; an exception closes the dialog and is thrown here.
		static void EditInDialog(UltraGanttView view, Task task, Action<TaskDialog> action)
		{
			Exception failure = null;
			// DisplayTaskDialog blocks in a modal loop. This timer ticks on the UI thread inside
			// that loop, so the action runs while the dialog is open.
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				TaskDialog dialog = Application.OpenForms.OfType<TaskDialog>().FirstOrDefault();
				// A tick before the dialog is shown just waits for the next one.
				if (dialog == null || !dialog.Visible)
					return;
				// Stopped first so the action runs once, even if it pumps messages itself.
				timer.Stop();
				try
				{
					action(dialog);
				}
				catch (Exception e)
				{
					failure = e;
					// Setting DialogResult closes the modal dialog, so DisplayTaskDialog returns
					// and the failure is rethrown.
					dialog.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			view.DisplayTaskDialog(task);
			// An action that leaves the dialog open keeps DisplayTaskDialog from returning.
			timer.Dispose();
			if (failure != null)
				throw new Exception("in the dialog", failure);
		}

		static T Find<T>(Form dialog, string name) where T : Control
		{
			// Searches all descendants. This throws unless exactly one control has the name and it
			// is of type T.
			return (T)dialog.Controls.Find(name, true).Single();
		}

		static UltraGanttView ViewOf(Form form, out Task design, out Task code)
		{
			DateTime day = new DateTime(2026, 3, 2);
			var info = new UltraCalendarInfo();
			Project project = info.Projects.Add("Build", day);
			design = info.Tasks.Add(day, TimeSpan.FromDays(2), "Design", project);
			code = info.Tasks.Add(day, TimeSpan.FromDays(3), "Code", project);
			// Code follows Design, so it starts after Design's two days: it is shown as starting
			// on 4 March.
			code.AddPredecessor(design);

			var view = new UltraGanttView { Bounds = new Rectangle(0, 0, 600, 200) };
			view.CalendarInfo = info;
			view.Project = project;
			form.Controls.Add(view);
			form.Show();
			Application.DoEvents();
			return view;
		}

		[Fact]
		public void TaskDialogShowsTheTasksFieldsAndOkWritesTheEditedOnesBack()
		{
			using (var form = new Form { Size = new Size(700, 300) })
			{
				Task design, code;
				UltraGanttView view = ViewOf(form, out design, out code);
				string shownName = null, shownDuration = null;
				object shownStart = null;
				bool designChecked = false;

				EditInDialog(view, code, dialog =>
				{
					var name = Find<UltraTextEditor>(dialog, "txtEditorName");
					var duration = Find<UltraTimeSpanEditor>(dialog, "txtEditorDuration");
					var start = Find<UltraCalendarCombo>(dialog, "cboStart");
					var predecessors = Find<CheckedListBox>(dialog, "lstPredecessors");
					shownName = name.Text;
					shownDuration = duration.Text;
					shownStart = start.Value;
					designChecked = predecessors.GetItemChecked(predecessors.Items.IndexOf("Design"));

					name.Text = "Code review";
					duration.Focus();
					duration.Text = "4 hrs";
					start.Value = new DateTime(2026, 3, 9);
					Find<TextBox>(dialog, "txtNotes").Text = "after the design";
					// All fields must validate before OK is clicked, or the edits would not be
					// written back.
					Assert.True(dialog.ValidateChildren());
					dialog.AcceptButton.PerformClick();
				});

				Assert.Equal("Code", shownName);
				Assert.Equal("3 days", shownDuration);
				Assert.Equal(new DateTime(2026, 3, 4), shownStart);
				Assert.True(designChecked);

				Assert.Equal("Code review", code.Name);
				Assert.Equal(TimeSpan.FromHours(4), code.Duration);
				Assert.Equal(new DateTime(2026, 3, 9), code.StartDateTime);
				Assert.Equal("after the design", code.Notes);
				// Entering "4 hrs" also switches the task's duration format to hours.
				Assert.Equal(TimeSpanFormat.Hours, code.DurationFormat);
				Assert.Same(code, view.ActiveTask);
			}
		}

		[Fact]
		public void TaskDialogRefusesANegativeDurationAndKeepsTheTasksOwn()
		{
			using (var form = new Form { Size = new Size(700, 300) })
			{
				Task design, code;
				UltraGanttView view = ViewOf(form, out design, out code);
				string message = null;

				EditInDialog(view, code, dialog =>
				{
					var duration = Find<UltraTimeSpanEditor>(dialog, "txtEditorDuration");
					// Keeps the message for the assert and shows no error message.
					duration.ValidationError += (s, e) => { message = e.Message; e.DisplayErrorMessage = false; };
					duration.Focus();
					duration.Text = "-2 days";
					// OK is still clicked after validation fails. The task keeps its three days.
					Assert.False(dialog.ValidateChildren());
					dialog.AcceptButton.PerformClick();
				});

				Assert.Equal("'-2 days' is not a valid value for Duration.", message);
				Assert.Equal(TimeSpan.FromDays(3), code.Duration);
			}
		}

		[Fact]
		public void TaskDialogForANewTaskCancelledRemovesTheTaskAgain()
		{
			using (var form = new Form { Size = new Size(700, 300) })
			{
				Task design, code;
				UltraGanttView view = ViewOf(form, out design, out code);
				int shownRows = 0;

				// A null task opens the dialog for a new task, which is in the project while the
				// dialog is open.
				EditInDialog(view, null, dialog =>
				{
					shownRows = view.Project.GetTasksInOutlineOrder().Count;
					Assert.Equal("New Task", Find<UltraTextEditor>(dialog, "txtEditorName").Text);
					dialog.CancelButton.PerformClick();
				});

				// Two existing tasks plus the new one.
				Assert.Equal(3, shownRows);
				Assert.Equal(new[] { design, code }, view.Project.GetTasksInOutlineOrder());
			}
		}
	}
}
