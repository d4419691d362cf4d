using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class BackStageKeysTests
	{
		// A ribbon whose file menu is the 2010 application menu; its navigation menu has an Info and
		// a Print page and a Save button.
		static UltraToolbarsDockArea MakeForm(Form form, out UltraToolbarsManager manager)
		{
			manager = new UltraToolbarsManager();
			((ISupportInitialize)manager).BeginInit();
			var info = new PopupControlContainerTool("Info") { Control = new Panel() };
			info.SharedPropsInternal.Caption = "Info";
			var print = new PopupControlContainerTool("Print") { Control = new Panel() };
			print.SharedPropsInternal.Caption = "Print";
			var save = new ButtonTool("Save");
			save.SharedPropsInternal.Caption = "Save";
			manager.Tools.AddRange(new ToolBase[] { info, print, save });
			manager.DockWithinContainer = form;
			var top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = manager };
			form.ClientSize = new Size(500, 400);
			form.Controls.Add(top);
			Ribbon ribbon = manager.Ribbon;
			ribbon.Tabs.Add("Home").Groups.Add("Clipboard");
			ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;
			NavigationMenu navigation = ribbon.ApplicationMenu2010.NavigationMenu;
			navigation.Tools.AddTool("Info");
			navigation.Tools.AddTool("Print");
			navigation.Tools.AddTool("Save");
			ribbon.Visible = true;
			((ISupportInitialize)manager).EndInit();
			form.Show();
			Application.DoEvents();
			return top;
		}

		static void OpenBackStage(UltraToolbarsDockArea top)
		{
			UIElement button = ((IUltraControlElement)top).MainUIElement.GetDescendant(typeof(ApplicationMenu2010ButtonUIElement));
			RealInput.Click(top, new Point(button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2));
		}

		// The keys typed at the opened back stage move through its items (showing the pages) and
		// click its button.
		[Fact]
		public void TypedArrowsTabEnterAndSpaceMoveAndClickInTheBackStage()
		{
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40) })
			{
				UltraToolbarsManager manager;
				UltraToolbarsDockArea top = MakeForm(form, out manager);
				ApplicationMenu2010 menu = manager.Ribbon.ApplicationMenu2010;
				NavigationMenu navigation = menu.NavigationMenu;
				var clicked = new List<string>();
				manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);

				OpenBackStage(top);
				Assert.True(menu.IsOpen);
				var view = (BackStageViewControl)menu.MenuAgent.PopupControl;
				var keys = ((BackStageMenuAgent)menu.MenuAgent).KeyNavigationManager;
				Assert.Same(navigation.Tools["Info"], navigation.ActiveContentTool);

				// Down shows the Print page, Down again moves to Save, Tab wraps round to Info, Up
				// goes back to Save and Space clicks it, closing the back stage.
				RealInput.Keys("Down");
				Assert.Same(navigation.Tools["Print"], navigation.ActiveContentTool);
				Assert.Same(((PopupControlContainerTool)manager.Tools["Print"]).Control, view.Content);
				RealInput.Keys("Down");
				Assert.Same(navigation.Tools["Save"], keys.FocusedTool.Tool);
				RealInput.Keys("Tab");
				Assert.Same(navigation.Tools["Info"], keys.FocusedTool.Tool);
				RealInput.Keys("Up");
				Assert.Same(navigation.Tools["Save"], keys.FocusedTool.Tool);
				Assert.Empty(clicked);
				RealInput.Keys("space");
				Assert.Equal(new[] { "Save" }, clicked);
				Assert.False(menu.IsOpen);

				// Reopened, Up wraps round to Save and Enter clicks it.
				OpenBackStage(top);
				Assert.True(menu.IsOpen);
				RealInput.Keys("Up");
				RealInput.Keys("Return");
				Assert.Equal(new[] { "Save", "Save" }, clicked);
				Assert.False(menu.IsOpen);
				manager.Dispose();
			}
		}
	}
}
