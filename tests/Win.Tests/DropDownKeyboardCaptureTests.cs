using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	// Drop-downs our code closes itself (not the user's Escape or click outside) and then disposes
	// must leave the application's message loop its keys: typed in the form's Application.Run.
	public class DropDownKeyboardCaptureTests
	{
		// Runs the form in Application.Run; its timer takes one step a tick, then closes the form.
		static Exception RunSteps(Form form, params Action[] steps)
		{
			return Record.Exception(() => RealInput.RunSteps(form, steps));
		}

		static Form NewForm(TextBox box)
		{
			var form = new Form { ClientSize = new Size(620, 320), StartPosition = FormStartPosition.Manual, Location = new Point(60, 60) };
			form.Controls.Add(box);
			return form;
		}

		// A toolbars manager's popup menu tool dropped down by a drop-down button and closed by it again
		// (the menu is disposed after its close): the text box then takes the keys typed.
		[Fact]
		public void KeysReachTheFormAfterAPopupMenuToolClosedByItsDropDownButton()
		{
			var box = new TextBox { Bounds = new Rectangle(10, 10, 200, 24) };
			using (var form = NewForm(box))
			{
				var manager = new UltraToolbarsManager();
				((ISupportInitialize)manager).BeginInit();
				var menu = new PopupMenuTool("Options");
				var item = new ButtonTool("Reset");
				item.SharedPropsInternal.Caption = "Reset";
				menu.Tools.AddRange(new ToolBase[] { new ButtonTool("Reset") });
				manager.Tools.AddRange(new ToolBase[] { menu, item });
				manager.DockWithinContainer = form;
				((ISupportInitialize)manager).EndInit();
				var button = new UltraDropDownButton { Bounds = new Rectangle(10, 50, 120, 26), Text = "Options", PopupItem = menu };
				form.Controls.Add(button);
				bool shown = false, closed = false;

				Exception thrown = RunSteps(form,
					() => button.ToggleDropDown(),
					() => { shown = ((IPopupItem)menu).IsDisplayed; button.ToggleDropDown(); },
					() => { closed = null == manager.ActivePopup; RealInput.Click(box, new Point(20, 12)); },
					() => RealInput.SendKeys("a"),
					() => RealInput.SendKeys("b"));

				Assert.Null(thrown);
				Assert.True(shown);
				Assert.True(closed);
				Assert.Equal("ab", box.Text);
				manager.Dispose();
			}
		}

		// A month picked in the month view's month popup closes the popup (which is disposed): the
		// text box then takes the keys typed.
		[Fact]
		public void KeysReachTheFormAfterAMonthPickedInTheMonthPopup()
		{
			var box = new TextBox { Bounds = new Rectangle(10, 10, 200, 24) };
			using (var form = NewForm(box))
			{
				var view = new UltraMonthViewMulti { MonthDimensions = new Size(2, 1), FirstMonth = new DateTime(2026, 3, 1), Bounds = new Rectangle(10, 40, 600, 260) };
				form.Controls.Add(view);
				UltraMonthPopupControl popup = null;
				DateTime first = DateTime.MinValue;

				Exception thrown = RunSteps(form,
					() =>
					{
						var header = All(view).OfType<MonthHeaderAreaUIElement>().Single(h => h.Rect.X > 100);
						RealInput.Click(view, new Point(header.Rect.X + header.Rect.Width / 2, header.Rect.Y + 5));
					},
					() =>
					{
						popup = (UltraMonthPopupControl)typeof(UltraMonthViewMultiBase).GetField("monthPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
						var last = All(popup).OfType<MonthPopupItemUIElement>().OrderBy(i => i.Index).Last();
						RealInput.Click(popup, new Point(last.Rect.X + 5, last.Rect.Y + 3));
					},
					() => { first = view.FirstMonth; RealInput.Click(box, new Point(20, 12)); },
					() => RealInput.SendKeys("a"),
					() => RealInput.SendKeys("b"));

				Assert.Null(thrown);
				Assert.NotNull(popup);
				Assert.True(popup.IsDisposed);
				Assert.Equal(new DateTime(2026, 6, 1), first);
				Assert.Equal("ab", box.Text);
			}
		}

		static System.Collections.Generic.List<UIElement> All(Control control)
		{
			var root = ((IUltraControlElement)control).MainUIElement;
			root.VerifyChildElements(true);
			var found = new System.Collections.Generic.List<UIElement>();
			var stack = new System.Collections.Generic.Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}
	}
}
