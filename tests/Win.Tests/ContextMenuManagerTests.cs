using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.WelviLia;
using Xunit;

namespace Win.Tests
{
	public class ContextMenuManagerTests
	{
		class Definition : MenuItemDefinition
		{
			public int Clicks;
			public override void OnClick() { this.Clicks++; }
		}

		static Definition Define(string text, params MenuItemDefinition[] subItems)
		{
			return new Definition { DisplayText = text, SubMenuItems = subItems.Length > 0 ? subItems : null };
		}

		[Fact]
		public void DefinitionsBuildTheMenuAheadOfItsItemsAndItsRendererDrawsThem()
		{
			using (var manager = new ContextMenuManager())
			{
				manager.MenuItems.Add("Existing");
				Definition sortAscending = Define("Ascending");
				var defs = new MenuItemDefinition[] { Define("Copy"), Define("Sort", sortAscending, Define("Descending")) };
				object clicked = null;
				MenuItemDefinition.CreateMenuItems(manager.MenuItems, defs, (s, e) => clicked = ((ContextMenuItem)s).Tag, true);

				// The definitions go first, in order, then a separator before the items already there.
				Assert.Equal(new[] { "Copy", "Sort", "-", "Existing" }, new[] { 0, 1, 2, 3 }.Select(i => manager.MenuItems[i].Text));
				Assert.Equal(4, manager.ContextMenu.Items.Count);
				Assert.IsType<IGToolStripSeparator>(manager.ContextMenu.Items[2]);
				ContextMenuItem sort = manager.MenuItems[1];
				Assert.Equal(2, sort.MenuItems.Count);
				Assert.Same(defs[1], sort.Tag);

				// Only the leaves click; the tag leads the handler back to the definition.
				((ToolStripMenuItem)sort.MenuItems[0].View).PerformClick();
				Assert.Same(sortAscending, clicked);
				clicked = null;
				((ToolStripMenuItem)sort.View).PerformClick();
				Assert.Null(clicked);

				// A checked item without an image gets the style's check box: Office 2007 outlines it
				// in ColorBoxHotTrackedBorder1.
				manager.Style = MenuStyle.Office2007;
				ContextMenuItem copy = manager.MenuItems[0];
				copy.Checked = true;
				manager.ContextMenu.PerformLayout();
				ToolStripItem view = copy.View;
				Rectangle content = view.ContentRectangle;
				Assert.True(content.Width > 0 && content.Height > 0);
				using (var bitmap = new Bitmap(view.Width, view.Height))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					manager.ContextMenu.Renderer.DrawMenuItemBackground(new ToolStripItemRenderEventArgs(g, view));
					manager.ContextMenu.Renderer.DrawSeparator(new ToolStripSeparatorRenderEventArgs(g, (ToolStripSeparator)manager.ContextMenu.Items[2], false));

					Color border = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1;
					// The box starts a pixel right of and below the item's content origin (after the 1 px padding).
					Color corner = bitmap.GetPixel(content.X + 2, content.Y + 1);
					Assert.Equal(border.ToArgb(), corner.ToArgb());
				}
			}
		}

		class CollapseCountingManager : ContextMenuManager
		{
			public int Collapses;
			protected override void OnCollapse(EventArgs e) { this.Collapses++; base.OnCollapse(e); }
		}

		// A closing menu raises Collapse once per close, and OnCollapse still runs once the last
		// Collapse handler has gone (as GanttViewContextMenu's override needs).
		[Fact]
		public void ClosingTheMenuCollapsesItOnceWithOrWithoutHandlers()
		{
			using (var form = new Form())
			using (var manager = new CollapseCountingManager())
			{
				form.Show();
				manager.MenuItems.Add("Copy");
				int raised = 0;
				EventHandler handler = (s, e) => raised++;
				manager.Collapse += handler;

				manager.ContextMenu.Show(form, new Point(10, 10));
				manager.ContextMenu.Close();
				Application.DoEvents();
				Assert.Equal(1, raised);
				Assert.Equal(1, manager.Collapses);

				manager.Collapse -= handler;
				manager.ContextMenu.Show(form, new Point(10, 10));
				manager.ContextMenu.Close();
				Application.DoEvents();
				Assert.Equal(1, raised);
				Assert.Equal(2, manager.Collapses);
			}
		}

		[Fact]
		public void ShortcutsBecomeToolStripKeys()
		{
			var item = new ContextMenuItem("Item");
			var view = (ToolStripMenuItem)item.View;

			item.Shortcut = Shortcut.CtrlShiftA;
			Assert.Equal(Keys.Control | Keys.Shift | Keys.A, view.ShortcutKeys);
			item.Shortcut = Shortcut.Ctrl5;
			Assert.Equal(Keys.Control | Keys.D5, view.ShortcutKeys);
			item.Shortcut = Shortcut.AltBksp;
			Assert.Equal(Keys.Alt | Keys.Back, view.ShortcutKeys);
			item.Shortcut = Shortcut.Del;
			Assert.Equal(Keys.Delete, view.ShortcutKeys);
			item.Shortcut = Shortcut.F5;
			Assert.Equal(Keys.F5, view.ShortcutKeys);
		}
	}
}
