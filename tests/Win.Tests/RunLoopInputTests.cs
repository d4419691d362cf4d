using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TaskUI;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	// Input through the message filter, the editors and the buttons after modal dialogs,
	// with the forms run as an application runs them and the user's real pointer and keys.
	public class RunLoopInputTests
	{

		// A form and its dock manager made before the message loop starts, as in an application's Main:
		// Ctrl+Tab, read by the manager's message filter, shows the navigator.
		[Fact]
		public void CtrlTabShowsTheNavigatorInAFormMadeBeforeTheMessageLoop()
		{
			int shown = 0;
			using (var form = new Form { ClientSize = new Size(500, 400), StartPosition = FormStartPosition.Manual, Location = new Point(50, 50) })
			{
				var box = new TextBox { Dock = DockStyle.Fill, Multiline = true };
				form.Controls.Add(box);
				var manager = new UltraDockManager();
				manager.HostControl = form;
				manager.DockControls(new Control[] { new Panel { Text = "Solution" } }, DockedLocation.DockedLeft);
				manager.DockControls(new Control[] { new Panel { Text = "Output" } }, DockedLocation.DockedBottom);
				manager.BeforeNavigatorDisplayed += (s, e) => shown++;

				RealInput.RunSteps(form, () => RealInput.Click(box, new Point(20, 20)), () => RealInput.SendKeys("Control_L", "Tab"));
			}

			Assert.Equal(1, shown);
		}

		// OK clicked while the duration's validation refuses to let the focus go: the button takes
		// no click, as a WinForms button takes none, so the dialog stays open and writes nothing.
		[Fact]
		public void OkAfterARefusedDurationKeepsTheTaskDialogOpen()
		{
			using (var form = new Form { Size = new Size(700, 300) })
			{
				DateTime day = new DateTime(2026, 3, 2);
				var info = new UltraCalendarInfo();
				Project project = info.Projects.Add("Build", day);
				Task code = info.Tasks.Add(day, TimeSpan.FromDays(3), "Code", project);
				var view = new UltraGanttView { Bounds = new Rectangle(0, 0, 600, 200), CalendarInfo = info, Project = project };
				form.Controls.Add(view);
				form.Show();
				Application.DoEvents();

				int refused = 0, step = 0;
				bool openAfterOk = false;
				var timer = new Timer { Interval = 100 };
				timer.Tick += delegate
				{
					TaskDialog dialog = Application.OpenForms.OfType<TaskDialog>().FirstOrDefault(f => f.Visible);
					if (step == 0 && dialog != null)
					{
						step++;
						var name = (UltraTextEditor)dialog.Controls.Find("txtEditorName", true).Single();
						var duration = (UltraTimeSpanEditor)dialog.Controls.Find("txtEditorDuration", true).Single();
						var ok = dialog.Controls.Find("btnOK", true).Single();
						duration.ValidationError += (s, e) => { refused++; e.DisplayErrorMessage = false; };
						name.Text = "Code review";
						RealInput.Click(duration, new Point(10, duration.Height / 2));
						duration.Text = "-1 days";
						RealInput.Click(ok, new Point(ok.Width / 2, ok.Height / 2));
					}
					else if (step == 1)
					{
						step++;
						timer.Stop();
						openAfterOk = dialog != null;
						if (dialog != null)
							dialog.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				view.DisplayTaskDialog(code);
				timer.Dispose();

				Assert.True(refused > 0);
				Assert.True(openAfterOk);
				Assert.Equal("Code", code.Name);
				Assert.Equal(TimeSpan.FromDays(3), code.Duration);
			}
		}

		// Runs the action on the first visible open form of the type once it shows (for modal dialogs).
		static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
		{
			var timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
				if (form == null)
					return;
				timer.Dispose();
				action(form);
			};
			timer.Start();
		}

		static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// The customize dialog's New Toolbar refuses a name in use with a message; once the message
		// is closed, a click on the name's editor lets the user retype it.
		[Fact]
		public void NameEditorTakesAClickAfterTheDuplicateNameMessageCloses()
		{
			bool refused = false, focused = false, editing = false;
			string typed = null;
			using (var form = new Form())
			{
				var manager = new UltraToolbarsManager();
				manager.DockWithinContainer = form;
				manager.Toolbars.Add(new UltraToolbar("Standard"));
				form.Show();
				manager.BeforeDisplayCustomizeDialog += (s, e) =>
				{
					var dialog = e.CustomizerForm;
					dialog.Shown += delegate
					{
						WhenShown<CustomizeDialogNewToolbar>(nd =>
						{
							var name = Field<UltraTextEditor>(nd, "txtToolbarName");
							var ok = Field<Control>(nd, "cmdOK");
							name.Text = "Standard";
							WhenShown<Form>(box => { refused = true; box.Close(); }, f => f.GetType().Name == "MessageBoxDialog");
							RealInput.Click(ok, new Point(ok.Width / 2, ok.Height / 2));
							RealInput.Click(name, new Point(20, name.Height / 2));
							focused = name.ContainsFocus;
							editing = name.Editor.IsInEditMode;
							RealInput.Keys("2");
							typed = name.Text;
							nd.Close();
						});
						var newToolbar = Field<Control>(dialog, "cmdNewToolbar");
						newToolbar.GetType().GetMethod("PerformClick").Invoke(newToolbar, null);
						dialog.Close();
					};
				};
				manager.ShowCustomizeDialog();
			}

			Assert.True(refused);
			Assert.True(focused);
			Assert.True(editing);
			Assert.Contains("2", typed);
		}
	}
}
