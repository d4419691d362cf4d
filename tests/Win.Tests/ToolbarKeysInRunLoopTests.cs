using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	// The toolbars manager's shortcuts and key tips in a form made before Application.Run, with the
	// keys sent by XTest and read by the running loop (under Xvfb Form.ActiveForm is null).
	public class ToolbarKeysInRunLoopTests
	{
		// A form with a text box and a toolbars manager with a Save tool (Ctrl+S), made before the loop
		// after another window's manager (not shown yet); Application.Run takes one step a timer tick.
		static void Run(Action<UltraToolbarsManager, UltraToolbarsDockArea> setup, params Action[] steps)
		{
			using (var other = new Form())
			using (var otherManager = new UltraToolbarsManager { DockWithinContainer = other })
			using (var form = new Form { ClientSize = new Size(500, 400), StartPosition = FormStartPosition.Manual, Location = new Point(50, 50) })
			{
				var box = new TextBox { Dock = DockStyle.Fill, Multiline = true };
				form.Controls.Add(box);
				var manager = new UltraToolbarsManager();
				manager.DockWithinContainer = form;
				var save = new ButtonTool("Save");
				save.SharedProps.Caption = "Save";
				save.SharedProps.Shortcut = Shortcut.CtrlS;
				manager.Tools.Add(save);
				setup(manager, manager.GetDockArea(DockedPosition.Top));

				var all = new List<Action> { () => RealInput.Click(box, new Point(20, 20)) };
				all.AddRange(steps);
				// No keyboard capture left by an earlier test's closed popup, as in a new application.
				typeof(Application).GetField("keyboard_capture", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
				RealInput.RunSteps(form, all.ToArray());
				manager.Dispose();
			}
		}

		[Fact]
		public void CtrlSClicksTheToolWithThatShortcut()
		{
			var clicked = new List<string>();
			Run((manager, top) => manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key),
				() => RealInput.SendKeys("Control_L", "s"));

			Assert.Equal(new[] { "Save" }, clicked);
		}

		[Fact]
		public void AltShowsTheKeyTipsAndATipsKeyClicksItsTool()
		{
			var clicked = new List<string>();
			var shown = new List<string>();
			UltraToolbarsDockArea area = null;
			Run((manager, top) =>
				{
					area = top;
					manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);
					manager.Ribbon.Tabs.Add("Home").Groups.Add("File");
					manager.Ribbon.QuickAccessToolbar.Tools.AddTool("Save");
					manager.Ribbon.Visible = true;
				},
				() => RealInput.SendKeys("Alt_L"),
				() =>
				{
					foreach (UIElement element in Descendants(((IUltraControlElement)area).MainUIElement))
						if (element is KeyTipUIElement)
							shown.Add(((KeyTipUIElement)element).Value);
					RealInput.SendKeys("1");
				});

			Assert.Equal(new[] { "1", "H" }, shown);
			Assert.Equal(new[] { "Save" }, clicked);
		}

		static IEnumerable<UIElement> Descendants(UIElement element)
		{
			yield return element;
			foreach (UIElement child in element.ChildElements)
				foreach (UIElement descendant in Descendants(child))
					yield return descendant;
		}
	}
}
