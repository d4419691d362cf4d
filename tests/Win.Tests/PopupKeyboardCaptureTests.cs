using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	// A popup container's drop-down, closed by the program and disposed, must leave the application's
	// message loop its keys: typed in the form's Application.Run, as a user types them.
	public class PopupKeyboardCaptureTests
	{
		// Runs the form in Application.Run; its timer takes one step a tick, then closes the form.
		static Exception RunSteps(Form form, params Action[] steps)
		{
			return Record.Exception(() => RealInput.RunSteps(form, steps));
		}

		// The popup's Done button closes it (the program's Close()) and gives the text box the focus:
		// the next key is the text box's; then the container is disposed, and the next key still is.
		[Fact]
		public void KeysReachTheFormAfterThePopupClosedByTheProgramAndDisposed()
		{
			using (var form = new Form { ClientSize = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) })
			{
				var box = new TextBox { Bounds = new Rectangle(10, 10, 200, 24) };
				var popup = new UltraPopupControlContainer();
				var content = new Panel { Size = new Size(150, 80) };
				var done = new Button { Text = "Done", Bounds = new Rectangle(10, 10, 80, 26) };
				content.Controls.Add(done);
				done.Click += delegate { popup.Close(); box.Focus(); };
				popup.PopupControl = content;
				var button = new UltraDropDownButton { Bounds = new Rectangle(10, 50, 120, 26), Text = "Options", PopupItem = popup };
				form.Controls.Add(box);
				form.Controls.Add(button);
				bool shown = false, closed = false;
				string afterClose = null;

				Exception thrown = RunSteps(form,
					() => RealInput.Click(button, new Point(button.Width - 6, button.Height / 2)),
					() => { shown = popup.IsDisplayed; RealInput.Click(done, new Point(done.Width / 2, done.Height / 2)); },
					() => { closed = !popup.IsDisplayed; RealInput.SendKeys("a"); },
					() => { afterClose = box.Text; popup.Dispose(); },
					() => RealInput.SendKeys("b"));

				Assert.Null(thrown);
				Assert.True(shown);
				Assert.True(closed);
				Assert.Equal("a", afterClose);
				Assert.Equal("ab", box.Text);
			}
		}

		// The form closes with its popup still open, its container disposed with the form's components:
		// the next form's keys are its own.
		[Fact]
		public void KeysReachTheNextFormAfterAFormClosedWithItsPopupOpen()
		{
			var components = new System.ComponentModel.Container();
			bool shown = false;
			using (var form = new Form { ClientSize = new Size(300, 200), StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) })
			{
				var popup = new UltraPopupControlContainer(components) { PopupControl = new Panel { Size = new Size(150, 80) } };
				var button = new UltraDropDownButton { Bounds = new Rectangle(10, 50, 120, 26), Text = "Options", PopupItem = popup, Style = SplitButtonDisplayStyle.DropDownButtonOnly };
				form.Controls.Add(button);
				form.Disposed += delegate { components.Dispose(); };
				Assert.Null(RunSteps(form,
					() => RealInput.Click(button, new Point(20, button.Height / 2)),
					() => shown = popup.IsDisplayed));
			}

			using (var next = new Form { ClientSize = new Size(300, 200), StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) })
			{
				var box = new TextBox { Bounds = new Rectangle(10, 10, 200, 24) };
				next.Controls.Add(box);
				Exception thrown = RunSteps(next, () => box.Focus(), () => RealInput.SendKeys("c"));

				Assert.True(shown);
				Assert.Null(thrown);
				Assert.Equal("c", box.Text);
			}
		}
	}
}
