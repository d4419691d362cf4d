using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class BackStageTests
	{
		class RibbonDockArea : UltraToolbarsDockArea
		{
			public void Click(UIElement element)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		static void ClickItem(BackStageViewControl view, ToolBase tool)
		{
			Rectangle rect = view.GetItemRect(tool);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, rect.X + 10, rect.Y + rect.Height / 2, 0) });
		}

		static void PressKey(BackStageViewControl view, Keys key)
		{
			typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { key });
		}

		// A ribbon whose file menu is the 2010 application menu: its navigation menu has an Info and
		// a Print page (popup control container tools showing a panel each, Print's hidden on the
		// form) and a Save button.
		static UltraToolbarsManager MakeForm(Form form, out RibbonDockArea top)
		{
			var manager = new UltraToolbarsManager();
			((ISupportInitialize)manager).BeginInit();
			var info = new PopupControlContainerTool("Info") { Control = new Panel { Size = new Size(50, 40) } };
			info.SharedPropsInternal.Caption = "Info";
			var print = new PopupControlContainerTool("Print") { Control = new Panel() };
			print.SharedPropsInternal.Caption = "Print";
			var save = new ButtonTool("Save");
			save.SharedPropsInternal.Caption = "Save";
			manager.Tools.AddRange(new ToolBase[] { info, print, save });
			manager.DockWithinContainer = form;
			top = new RibbonDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = manager };
			form.ClientSize = new Size(500, 400);
			form.Controls.Add(top);
			form.Controls.Add(print.Control);
			print.Control.Visible = false;
			Ribbon ribbon = manager.Ribbon;
			RibbonTab home = ribbon.Tabs.Add("Home");
			home.Groups.Add("Clipboard");
			ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;
			NavigationMenu navigation = ribbon.ApplicationMenu2010.NavigationMenu;
			navigation.Tools.AddTool("Info");
			navigation.Tools.AddTool("Print");
			navigation.Tools.AddTool("Save");
			ribbon.Visible = true;
			((ISupportInitialize)manager).EndInit();
			form.Show();
			Application.DoEvents();

			return manager;
		}

		[Fact]
		public void TheFileButtonOpensTheBackStageWhosePagesShowAndWhoseButtonClicksAndCloses()
		{
			using (var form = new Form())
			{
				RibbonDockArea top;
				var manager = MakeForm(form, out top);
				Ribbon ribbon = manager.Ribbon;
				RibbonTab home = ribbon.Tabs["Home"];
				NavigationMenu navigation = ribbon.ApplicationMenu2010.NavigationMenu;
				var info = (PopupControlContainerTool)manager.Tools["Info"];
				var print = (PopupControlContainerTool)manager.Tools["Print"];

				var events = new List<string>();
				manager.AfterApplicationMenu2010Displayed += (s, e) => events.Add("displayed");
				manager.AfterApplicationMenu2010Closed += (s, e) => events.Add("closed");
				manager.ToolClick += (s, e) => events.Add("click " + e.Tool.Key);

				// The file menu button in the tab row opens the back stage over the form below the
				// tabs, showing the first page (Info) and no selected tab.
				UIElement button = ((IUltraControlElement)top).MainUIElement.GetDescendant(typeof(ApplicationMenu2010ButtonUIElement));
				top.Click(button);
				Application.DoEvents();
				Assert.True(ribbon.ApplicationMenu2010.IsOpen);
				var view = (BackStageViewControl)ribbon.ApplicationMenu2010.MenuAgent.PopupControl;
				Assert.Same(form, view.Parent);
				Assert.Equal(button.Rect.Bottom, view.Top);
				Assert.Equal(new[] { "displayed" }, events);
				Assert.Same(info.Control, view.Content);
				Assert.Null(ribbon.TabManager.SelectedTabItem);

				// Clicking the Print item shows its page instead.
				ClickItem(view, navigation.Tools["Print"]);
				Assert.Same(print.Control, view.Content);
				Assert.Same(navigation.Tools["Print"], navigation.ActiveContentTool);
				Assert.Null(info.Control.Parent);

				// Clicking Save closes the back stage and raises its tool click; the tab and the
				// page's size come back.
				ClickItem(view, navigation.Tools["Save"]);
				Assert.Equal(new[] { "displayed", "closed", "click Save" }, events);
				Assert.False(ribbon.ApplicationMenu2010.IsOpen);
				Assert.False(form.Controls.Contains(view));
				Assert.Same(home, ribbon.TabManager.SelectedTabItem);
				Assert.Same(form, print.Control.Parent);
				Assert.False(print.Control.Visible);
				manager.Dispose();
			}
		}

		[Fact]
		public void TheBackStagesKeysMoveThroughItsItemsAndAnOpenCanBeCancelled()
		{
			using (var form = new Form())
			{
				RibbonDockArea top;
				var manager = MakeForm(form, out top);
				ApplicationMenu2010 menu = manager.Ribbon.ApplicationMenu2010;
				var clicked = new List<string>();
				manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);
				UIElement button = ((IUltraControlElement)top).MainUIElement.GetDescendant(typeof(ApplicationMenu2010ButtonUIElement));

				// A handler cancelling the open keeps the back stage closed.
				EventHandler<BeforeApplicationMenu2010DisplayedEventArgs> cancel = (s, e) => e.Cancel = true;
				manager.BeforeApplicationMenu2010Displayed += cancel;
				top.Click(button);
				Assert.False(menu.IsOpen);
				manager.BeforeApplicationMenu2010Displayed -= cancel;

				// Down from the Info page shows the Print page; Up twice wraps round to Save, and
				// Enter clicks it and closes the back stage.
				top.Click(button);
				Application.DoEvents();
				var view = (BackStageViewControl)menu.MenuAgent.PopupControl;
				Assert.True(view.ContainsFocus);
				PressKey(view, Keys.Down);
				Assert.Same(menu.NavigationMenu.Tools["Print"], menu.NavigationMenu.ActiveContentTool);
				Assert.Same(((PopupControlContainerTool)manager.Tools["Print"]).Control, view.Content);
				PressKey(view, Keys.Up);
				PressKey(view, Keys.Up);
				Assert.Same(menu.NavigationMenu.Tools["Save"], ((BackStageMenuAgent)menu.MenuAgent).KeyNavigationManager.FocusedTool.Tool);
				PressKey(view, Keys.Enter);
				Assert.Equal(new[] { "Save" }, clicked);
				Assert.False(menu.IsOpen);

				// Escape closes the reopened back stage without a click.
				top.Click(button);
				PressKey((BackStageViewControl)menu.MenuAgent.PopupControl, Keys.Escape);
				Assert.False(menu.IsOpen);
				Assert.Equal(new[] { "Save" }, clicked);
				manager.Dispose();
			}
		}
	}
}
