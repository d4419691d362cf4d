using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class FloatingToolbarTests
	{
		static ToolUIElement FindTool(UIElement element, string key)
		{
			var tool = element as ToolUIElement;
			if (tool != null && tool.Tool.Key == key)
				return tool;
			foreach (UIElement child in element.ChildElements)
			{
				ToolUIElement found = FindTool(child, key);
				if (found != null)
					return found;
			}
			return null;
		}

		// A floated toolbar's window holds all its tools, measured in the font its dock area draws with.
		[Fact]
		public void AFloatingToolbarsWindowHoldsItsLastTool()
		{
			using (var form = new Form())
			{
				var manager = new UltraToolbarsManager();
				((ISupportInitialize)manager).BeginInit();
				var toolbar = new UltraToolbar("Standard");
				string[] captions = { "Open Document", "Save Everything", "Print Preview", "Properties" };
				foreach (string caption in captions)
				{
					var tool = new ButtonTool(caption);
					// The caption is set on the manager's tool; the toolbar's own tool is added
					// under the same key.
					tool.SharedPropsInternal.Caption = caption;
					manager.Tools.Add(tool);
					toolbar.NonInheritedTools.Add(new ButtonTool(caption));
				}
				manager.Toolbars.AddRange(new[] { toolbar });
				// The toolbar docks within the form, so the form hosts its dock areas.
				manager.DockWithinContainer = form;
				form.ClientSize = new Size(600, 300);
				form.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true });
				((ISupportInitialize)manager).EndInit();
				form.Show();
				Application.DoEvents();

				toolbar.DockedPosition = DockedPosition.Floating;
				Application.DoEvents();
				var window = (FloatingToolbarWindowBase)toolbar.FloatingToolbarWindow;
				Assert.True(window.Visible);
				UIElement main = ((IUltraControlElement)window.DockArea).MainUIElement;
				// Forces the element tree to be positioned before the tool's rectangle is read.
				main.VerifyChildElements(true);
				ToolUIElement last = FindTool(main, "Properties");
				Assert.NotNull(last);
				// The last and widest captions decide the width, so the last tool must end within
				// the window's client area.
				Assert.True(last.Rect.Right <= window.DockArea.ClientSize.Width, last.Rect + " in " + window.DockArea.ClientSize);
				manager.Dispose();
			}
		}
	}
}
