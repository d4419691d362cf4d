using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	// Alt and a drag of a toolbar's tool at run time (the manager's quick customizer).
	public class QuickCustomizeTests
	{
		/// <summary>
		/// Only Standard holds Open and Format starts empty. The form is shown so both toolbars
		/// have dock areas with rectangles.
		/// </summary>
		static UltraToolbarsManager MakeManager(Form form, out UltraToolbar standard, out UltraToolbar format)
		{
			var manager = new UltraToolbarsManager();
			manager.DockWithinContainer = form;
			manager.Tools.Add(new ButtonTool("Open"));
			standard = new UltraToolbar("Standard");
			format = new UltraToolbar("Format");
			manager.Toolbars.Add(standard);
			manager.Toolbars.Add(format);
			standard.Tools.AddTool("Open");
			form.Show();
			Application.DoEvents();
			return manager;
		}

		static void PointerOver(UltraToolbar toolbar)
		{
			Rectangle rect = toolbar.DockArea.RectangleToScreen(toolbar.DockArea.GetToolbarRect(toolbar));
			// The mouse-up below passes 0,0, so the drop target has to come from this real cursor
			// position, set near the right end of the toolbar.
			Cursor.Position = new Point(rect.Right - 3, rect.Top + rect.Height / 2);
		}

		[Fact]
		public void AnAltDraggedToolMovesToTheToolbarItIsLetGoOn()
		{
			using (var form = new Form { Width = 500, Height = 300 })
			{
				UltraToolbar standard, format;
				var manager = MakeManager(form, out standard, out format);
				// Without Alt the press is not taken as a quick customize.
				Assert.False(manager.ProcessQuickCustomizeMouseDown(standard.Tools["Open"], MouseButtons.Left, Keys.None));
				Assert.True(manager.ProcessQuickCustomizeMouseDown(standard.Tools["Open"], MouseButtons.Left, Keys.Alt));
				Assert.True(manager.Customizing);

				PointerOver(format);
				Assert.True(manager.ProcessQuickCustomizeMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
				Assert.False(manager.Customizing);
				Assert.False(standard.Tools.Exists("Open"));
				Assert.True(format.Tools.Exists("Open"));
			}
		}

		[Fact]
		public void EscapeCancelsTheDragAndALockedToolbarsToolIsNotDragged()
		{
			using (var form = new Form { Width = 500, Height = 300 })
			{
				UltraToolbar standard, format;
				var manager = MakeManager(form, out standard, out format);
				Assert.True(manager.ProcessQuickCustomizeMouseDown(standard.Tools["Open"], MouseButtons.Left, Keys.Alt));
				// 0x100 is the Windows WM_KEYDOWN message; Escape sent through the keyboard hook
				// ends the drag without a move.
				Assert.True(KeyboardHookManager.ProcessKeyMessage(0x100, (System.IntPtr)(int)Keys.Escape));

				PointerOver(format);
				// The mouse-up is still handled after Escape, but the tool stays where it was.
				Assert.True(manager.ProcessQuickCustomizeMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
				Assert.True(standard.Tools.Exists("Open"));
				Assert.False(format.Tools.Exists("Open"));

				// With AllowCustomize False on its toolbar, an Alt press on a tool starts no drag.
				standard.AllowCustomize = DefaultableBoolean.False;
				Assert.False(manager.ProcessQuickCustomizeMouseDown(standard.Tools["Open"], MouseButtons.Left, Keys.Alt));
				Assert.False(manager.Customizing);
			}
		}
	}
}
