using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class ToolbarsManagerTests
	{
		// The top dock area as the designer's code makes it, with its tools clickable.
		class TestDockArea : UltraToolbarsDockArea
		{
			/// <summary>
			/// Only an element whose parent is a toolbar counts. The same key can also appear
			/// elsewhere in the area's element tree, as Open does in the ribbon group, and those
			/// elements are skipped. Returns null when absent.
			/// </summary>
			public ToolUIElement ToolElement(string key)
			{
				foreach (UIElement element in AllElements(((IUltraControlElement)this).MainUIElement))
				{
					var tool = element as ToolUIElement;
					if (tool != null && tool.Tool.Key == key && tool.Parent is ToolbarUIElement)
						return tool;
				}
				return null;
			}

			/// <summary>
			/// One move between down and up. With from equal to to, this acts as a click.
			/// </summary>
			public void Drag(Point from, Point to)
			{
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
				this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
				this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			}

			/// <summary>
			/// Clicks the centre of the tool's rectangle with down and up only, and no OnClick is
			/// raised. A missing tool throws on Rect.
			/// </summary>
			public void ClickTool(string key)
			{
				Rectangle rect = this.ToolElement(key).Rect;
				var e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		/// <summary>
		/// Yields the element, then all its descendants depth-first, each parent before its
		/// children.
		/// </summary>
		static IEnumerable<UIElement> AllElements(UIElement element)
		{
			yield return element;
			foreach (UIElement child in element.ChildElements)
				foreach (UIElement descendant in AllElements(child))
					yield return descendant;
		}

		// A form whose manager has a toolbar docked at the top with a button (F5 its shortcut), a
		// state button and a popup menu of two buttons, set up as the designer's code does it.
		static UltraToolbarsManager MakeForm(Form form, TestDockArea top)
		{
			var manager = new UltraToolbarsManager();
			((ISupportInitialize)manager).BeginInit();
			var toolbar = new UltraToolbar("Standard");
			var menuOnToolbar = new PopupMenuTool("File");
			toolbar.DockedColumn = 0;
			toolbar.DockedRow = 0;
			// The toolbar gets bare instances keyed like the root tools added below. Captions, the
			// shortcut and Checked belong to the root tools, which the instances share by key.
			toolbar.NonInheritedTools.AddRange(new ToolBase[] { new ButtonTool("Open"), new StateButtonTool("Bold", ""), menuOnToolbar });
			manager.Toolbars.AddRange(new[] { toolbar });
			var open = new ButtonTool("Open");
			open.SharedPropsInternal.Caption = "&Open";
			open.SharedPropsInternal.Shortcut = Shortcut.F5;
			var bold = new StateButtonTool("Bold", "");
			bold.SharedPropsInternal.Caption = "Bold";
			var file = new PopupMenuTool("File");
			file.SharedPropsInternal.Caption = "&File";
			var newTool = new ButtonTool("New");
			newTool.SharedPropsInternal.Caption = "New";
			var exit = new ButtonTool("Exit");
			exit.SharedPropsInternal.Caption = "Exit";
			// The popup's items are likewise bare instances of the root New and Exit tools.
			file.Tools.AddRange(new ToolBase[] { new ButtonTool("New"), new ButtonTool("Exit") });
			manager.Tools.AddRange(new ToolBase[] { open, bold, file, newTool, exit });
			manager.DockWithinContainer = form;

			top.DockedPosition = DockedPosition.Top;
			top.ToolbarsManager = manager;
			form.ClientSize = new Size(400, 300);
			form.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true });
			// Added after the filling TextBox, so the dock area takes the top edge and the TextBox
			// fills what is left.
			form.Controls.Add(top);
			((ISupportInitialize)manager).EndInit();
			form.Show();
			// Lets the form lay out and paint so the element rectangles exist before they are
			// read.
			Application.DoEvents();
			return manager;
		}

		[Fact]
		public void ToolbarToolsClickToggleDropDownAndTakeTheirShortcut()
		{
			using (var form = new Form())
			{
				var top = new TestDockArea();
				var manager = MakeForm(form, top);
				var clicked = new List<string>();
				manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);

				// The toolbar takes room at the top; the tools lie in a row after its grab handle.
				Assert.True(top.Height >= 22);
				Assert.True(top.ToolElement("Open").Rect.Right <= top.ToolElement("Bold").Rect.Left);
				Assert.True(top.ToolElement("Bold").Rect.Right <= top.ToolElement("File").Rect.Left);

				top.ClickTool("Open");
				Assert.Equal(new[] { "Open" }, clicked);

				var bold = (StateButtonTool)manager.Tools["Bold"];
				top.ClickTool("Bold");
				Assert.True(bold.Checked);
				Assert.True(((StateButtonTool)manager.Toolbars["Standard"].Tools["Bold"]).Checked);
				top.ClickTool("Bold");
				Assert.False(bold.Checked);
				Assert.Equal(new[] { "Open", "Bold", "Bold" }, clicked);

				// The popup menu drops down below its tool; its item's click is the item tool's.
				string droppedDown = null;
				manager.BeforeToolDropdown += (s, e) => droppedDown = e.Tool.Key;
				top.ClickTool("File");
				Assert.Equal("File", droppedDown);
				ContextMenuStrip popup = manager.ActivePopup;
				Assert.NotNull(popup);
				Assert.Equal(new[] { "New", "Exit" }, new[] { popup.Items[0].Text, popup.Items[1].Text });
				popup.Items[0].PerformClick();
				Assert.Equal("New", clicked[clicked.Count - 1]);
				popup.Close();

				// F5 pressed in the form clicks "Open" through the manager's message filter.
				var msg = Message.Create(form.Handle, 0x0100, (IntPtr)(int)Keys.F5, IntPtr.Zero);
				// True means the manager took the key, so it goes no further.
				Assert.True(((IToolbarsManager)manager).ProcessPreFilterMessage(ref msg));
				Assert.Equal("Open", clicked[clicked.Count - 1]);

				// A disabled tool takes neither the click nor the shortcut.
				manager.Tools["Open"].SharedProps.Enabled = false;
				int count = clicked.Count;
				top.ClickTool("Open");
				// A fresh message, since the previous one was passed by ref and may have been
				// changed.
				msg = Message.Create(form.Handle, 0x0100, (IntPtr)(int)Keys.F5, IntPtr.Zero);
				Assert.False(((IToolbarsManager)manager).ProcessPreFilterMessage(ref msg));
				Assert.Equal(count, clicked.Count);
				// The manager is not among the form's controls, so disposing the form doesn't
				// release it.
				manager.Dispose();
			}
		}

		[Fact]
		public void ToolbarAndMenuSettingsColourTheToolsAndMenus()
		{
			using (var form = new Form())
			{
				var top = new TestDockArea();
				var manager = MakeForm(form, top);
				manager.Style = ToolbarStyle.OfficeXP;
				manager.ShowMenuShadows = DefaultableBoolean.False;
				manager.ToolbarSettings.PressedAppearance.BackColor = Color.Red;
				manager.MenuSettings.Appearance.BackColor = Color.White;
				manager.MenuSettings.Appearance.ForeColor = Color.Navy;

				// A checked state button takes the pressed appearance; an unchecked one doesn't.
				top.ClickTool("Bold");
				// Both are passed by ref and may be changed by the call, so both are made fresh
				// before each resolve.
				var data = new AppearanceData();
				var flags = AppearancePropFlags.BackColor;
				top.ToolElement("Bold").ResolveAppearance(ref data, ref flags);
				Assert.Equal(Color.Red.ToArgb(), data.BackColor.ToArgb());
				top.ClickTool("Bold");
				data = new AppearanceData();
				flags = AppearancePropFlags.BackColor;
				top.ToolElement("Bold").ResolveAppearance(ref data, ref flags);
				Assert.NotEqual(Color.Red.ToArgb(), data.BackColor.ToArgb());

				// The dropped-down menu takes the menu appearance's colours, flat and without a shadow.
				top.ClickTool("File");
				ContextMenuStrip popup = manager.ActivePopup;
				Assert.Equal(Color.White.ToArgb(), popup.BackColor.ToArgb());
				Assert.Equal(Color.Navy.ToArgb(), popup.ForeColor.ToArgb());
				Assert.False(popup.DropShadowEnabled);
				Assert.IsAssignableFrom<ToolStripProfessionalRenderer>(popup.Renderer);
				popup.Close();
				manager.Dispose();
			}
		}

		[Fact]
		public void SavedSettingsLoadIntoAFreshManager()
		{
			// The stream outlives the first form so the saved settings can be loaded into a second
			// one.
			var stream = new MemoryStream();
			using (var form = new Form())
			{
				var manager = MakeForm(form, new TestDockArea());
				((StateButtonTool)manager.Tools["Bold"]).Checked = true;
				var list = new ListTool("Recent");
				manager.Tools.Add(list);
				list.ListToolItems.Add("c:\\a.isl", "a.isl");
				var side = manager.Toolbars.AddToolbar("Side");
				side.DockedPosition = DockedPosition.Left;
				side.Tools.AddTool("Exit").InstanceProps.IsFirstInGroup = true;
				manager.Ribbon.Tabs.Add("Home").Groups.Add("Clipboard").Tools.AddTool("Open");
				manager.Ribbon.QuickAccessToolbar.Tools.AddTool("Bold");
				manager.Ribbon.Visible = true;
				manager.SaveAsBinary(stream, true);
				manager.Dispose();
			}

			// Rewound because saving leaves the position at the end.
			stream.Position = 0;
			using (var form = new Form())
			{
				var manager = new UltraToolbarsManager();
				// The fresh manager has no tools or toolbars. Loading creates them, and the dock
				// areas on the form it docks within.
				manager.DockWithinContainer = form;
				form.Show();
				manager.LoadFromBinary(stream);
				// Lets the loaded toolbars lay out before the dock areas are measured.
				Application.DoEvents();

				Assert.Equal(new[] { "Standard", "Side" }, new[] { manager.Toolbars[0].Key, manager.Toolbars[1].Key });
				Assert.Equal(new[] { "Open", "Bold", "File" }, new[] { manager.Toolbars[0].Tools[0].Key, manager.Toolbars[0].Tools[1].Key, manager.Toolbars[0].Tools[2].Key });
				Assert.Equal(DockedPosition.Left, manager.Toolbars["Side"].DockedPosition);
				Assert.True(manager.Toolbars["Side"].Tools["Exit"].InstanceProps.IsFirstInGroup);
				Assert.Equal("&Open", manager.Tools["Open"].SharedProps.Caption);
				Assert.Equal(Shortcut.F5, manager.Tools["Open"].SharedProps.Shortcut);
				Assert.IsType<StateButtonTool>(manager.Tools["Bold"]);
				Assert.True(((StateButtonTool)manager.Toolbars[0].Tools["Bold"]).Checked);
				Assert.Equal(new[] { "New", "Exit" }, new[] { ((PopupMenuTool)manager.Tools["File"]).Tools[0].Key, ((PopupMenuTool)manager.Tools["File"]).Tools[1].Key });
				Assert.Equal("a.isl", ((ListTool)manager.Tools["Recent"]).ListToolItems[0].Text);
				Assert.True(manager.Ribbon.Visible);
				Assert.Equal("Open", manager.Ribbon.Tabs["Home"].Groups["Clipboard"].Tools[0].Key);
				Assert.Equal("Bold", manager.Ribbon.QuickAccessToolbar.Tools[0].Key);

				// The loaded toolbars dock in the areas the manager made on the form.
				UltraToolbarsDockArea left = null, top = null;
				foreach (Control control in form.Controls)
				{
					var area = control as UltraToolbarsDockArea;
					if (area != null && area.DockedPosition == DockedPosition.Left) left = area;
					if (area != null && area.DockedPosition == DockedPosition.Top) top = area;
				}
				// The top area is taller than the ribbon alone, so the Standard toolbar is docked
				// in it too. A missing area throws here.
				Assert.True(left.Width > 0 && top.Height > RibbonUIElement.GetHeight(top.Font));

				// A stream of another format is refused before the manager is changed.
				Assert.Throws<InvalidOperationException>(() => manager.LoadFromBinary(new MemoryStream(new byte[] { 1, 2, 3 })));
				Assert.Equal(2, manager.Toolbars.Count);
				manager.Dispose();
			}
		}

		[Fact]
		public void ToolbarDraggedOffFloatsAndDocksBackAtAnotherEdge()
		{
			using (var form = new Form())
			{
				var top = new TestDockArea();
				var manager = MakeForm(form, top);
				// With the form away from the screen origin, client and screen coordinates differ,
				// so a wrong conversion below would show.
				form.Location = new Point(50, 50);
				Application.DoEvents();
				UltraToolbar toolbar = manager.Toolbars["Standard"];
				var clicked = new List<string>();
				manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);

				// Drag the grab handle from the top dock area to below the form: the toolbar floats there.
				var grab = new Point(3, top.Height / 2);
				// The drop point, 80 pixels below the client area, goes from form client
				// coordinates to screen coordinates and then to the dock area's own coordinates,
				// which the drag handlers take.
				top.Drag(grab, top.PointToClient(form.PointToScreen(new Point(100, form.ClientSize.Height + 80))));
				Assert.Equal(DockedPosition.Floating, toolbar.DockedPosition);
				// Once it has no toolbars, the top area shrinks to nothing.
				Assert.Equal(0, top.Height);
				var window = (FloatingToolbarWindowBase)toolbar.FloatingToolbarWindow;
				Assert.NotNull(window);
				Assert.True(window.Visible);
				Assert.Equal("Standard", window.Text);
				Assert.Equal(1, window.DockArea.ToolbarCount);

				// Its tools still click in the floating window.
				Application.DoEvents();
				UIElement openElement = null;
				foreach (UIElement element in AllElements(((IUltraControlElement)window.DockArea).MainUIElement))
					if (element is ToolUIElement && ((ToolUIElement)element).Tool.Key == "Open")
						openElement = element;
				openElement.OnClick();
				Assert.Equal(new[] { "Open" }, clicked);

				// Drag the window by its caption to the form's left edge: the toolbar docks there.
				UIElement caption = window.UIElement.GetDescendant(typeof(FloatingToolbarCaptionAreaUIElement));
				var down = new Point(caption.Rect.X + 10, caption.Rect.Y + caption.Rect.Height / 2);
				// The caption belongs to the window's own element tree, so the mouse is forwarded
				// to the window in its client coordinates. The up point lies 5 pixels inside the
				// form's left edge, halfway down.
				window.ForwardMouseDownMessage(new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
				Point up = window.PointToClient(form.PointToScreen(new Point(5, form.ClientSize.Height / 2)));
				window.ForwardMouseUpMessage(new MouseEventArgs(MouseButtons.Left, 1, up.X, up.Y, 0));
				Assert.Equal(DockedPosition.Left, toolbar.DockedPosition);
				Assert.Null(toolbar.FloatingToolbarWindow);
				// Docking disposes the floating window and clears the toolbar's reference to it.
				Assert.True(window.IsDisposed);
				Assert.Equal(1, manager.GetDockArea(DockedPosition.Left).ToolbarCount);
				Assert.True(manager.GetDockArea(DockedPosition.Left).Width >= 22);
				manager.Dispose();
			}
		}

		/// <summary>
		/// Puts the message straight through the manager's filter with no window handle. The result
		/// says whether the manager took the key.
		/// </summary>
		static bool Key(UltraToolbarsManager manager, int message, Keys key)
		{
			var msg = Message.Create(IntPtr.Zero, message, (IntPtr)(int)key, IntPtr.Zero);
			return ((IToolbarsManager)manager).ProcessPreFilterMessage(ref msg);
		}

		/// <summary>
		/// Collects key tip texts in element-tree order, so the expected arrays follow the layout.
		/// </summary>
		static List<string> KeyTipsShown(UltraToolbarsDockArea area)
		{
			var list = new List<string>();
			foreach (UIElement element in AllElements(((IUltraControlElement)area).MainUIElement))
				if (element is KeyTipUIElement)
					list.Add(((KeyTipUIElement)element).Value);
			return list;
		}

		[Fact]
		public void RibbonShowsItsTabGroupAndQatToolsAndKeyTipsClickThem()
		{
			using (var form = new Form())
			{
				var top = new TestDockArea();
				var manager = MakeForm(form, top);
				var clicked = new List<string>();
				manager.ToolClick += (s, e) => clicked.Add(e.Tool.Key);
				var paste = new ButtonTool("Paste");
				paste.SharedPropsInternal.Caption = "Paste";
				var save = new ButtonTool("Save");
				manager.Tools.AddRange(new ToolBase[] { paste, save });

				Ribbon ribbon = manager.Ribbon;
				RibbonTab home = ribbon.Tabs.Add("Home");
				RibbonGroup clipboard = home.Groups.Add("Clipboard");
				clipboard.Tools.AddTool("Paste");
				clipboard.Tools.AddTool("Open");
				ribbon.Tabs.Add("Insert").Groups.Add("Pictures").Tools.AddTool("Bold");
				ribbon.Visible = true;
				Application.DoEvents();

				// The ribbon takes the top of the dock area, the toolbar below it; the Home tab's
				// group shows its tools.
				Assert.True(top.Height >= RibbonUIElement.GetHeight(top.Font) + 22, "height " + top.Height);
				UIElement main = ((IUltraControlElement)top).MainUIElement;
				// Elements are looked up by context: the group by its RibbonGroup, the tool by its
				// instance in that group.
				var group = (RibbonGroupUIElement)main.GetDescendant(typeof(RibbonGroupUIElement), clipboard);
				Assert.NotNull(group.GetDescendant(typeof(ToolUIElement), clipboard.Tools["Paste"]));
				Assert.True(top.ToolElement("Open").Rect.Top > group.Rect.Bottom, top.ToolElement("Open").Rect + " " + group.Rect);

				// A tool added to the quick access toolbar shows in its row above the tabs.
				ToolBase qatSave = ribbon.QuickAccessToolbar.Tools.AddTool("Save");
				Application.DoEvents();
				UIElement saveElement = main.GetDescendant(typeof(ToolUIElement), qatSave);
				Assert.True(saveElement.Rect.Bottom <= RibbonUIElement.QatHeight, "qat " + saveElement.Rect);
				saveElement.OnClick();
				Assert.Equal(new[] { "Save" }, clicked);

				// Clicking a tab selects it.
				var insertTab = main.GetDescendant(typeof(RibbonTabItemUIElement), ribbon.Tabs["Insert"]);
				// A drag that starts and ends at the same point serves as a click on the tab.
				top.Drag(new Point(insertTab.Rect.X + 5, insertTab.Rect.Y + 5), new Point(insertTab.Rect.X + 5, insertTab.Rect.Y + 5));
				Assert.Same(ribbon.Tabs["Insert"], ribbon.SelectedTab);

				// Alt shows the key tips of the QAT tools and tabs; H picks Home and shows its
				// tools' key tips; P clicks Paste and the key tips go.
				Assert.False(Key(manager, 0x0104, Keys.Menu));
				Assert.True(Key(manager, 0x0105, Keys.Menu));
				Application.DoEvents();
				Assert.Equal(new[] { "1", "H", "I" }, KeyTipsShown(top).ToArray());
				Assert.True(Key(manager, 0x0100, Keys.H));
				Application.DoEvents();
				Assert.Same(home, ribbon.SelectedTab);
				// P and O are the tips of Paste and Open, the Home group's tools in order.
				Assert.Equal(new[] { "P", "O" }, KeyTipsShown(top).ToArray());
				Assert.True(Key(manager, 0x0100, Keys.P));
				Assert.Equal("Paste", clicked[clicked.Count - 1]);
				Application.DoEvents();
				// Once a tool is clicked through its key tip, key-tip mode ends.
				Assert.Empty(KeyTipsShown(top));
				manager.Dispose();
			}
		}

		/// <summary>
		/// Depth-first search by Name. Returns the first match, or null.
		/// </summary>
		static Control Find(Control parent, string name)
		{
			foreach (Control child in parent.Controls)
			{
				if (child.Name == name)
					return child;
				Control found = Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void OptionSetEditorAddsASetWhoseStateButtonsCheckOneAtATime()
		{
			using (var manager = new UltraToolbarsManager())
			{
				// Both buttons name the option set "Align" before the manager has such a set. The
				// editor adds it below.
				var left = new StateButtonTool("Left", "Align");
				var right = new StateButtonTool("Right", "Align");
				manager.Tools.AddRange(new ToolBase[] { left, right });

				// The option set editor adds "Align" (AllowAllUp off) to the manager's sets.
				using (var editor = new OptionSetTypeEditorForm(manager, null))
				{
					editor.Show();
					Find(editor, "txtName").Text = "Align";
					((CheckBox)Find(editor, "chAllowAllUp")).Checked = false;
					((Button)Find(editor, "cmdNew")).PerformClick();
					Assert.True(manager.OptionSets.Exists("Align"));
					Assert.False(manager.OptionSets["Align"].AllowAllUp);
					Assert.Equal("Align", ((ListView)Find(editor, "lvOptionSets")).Items[0].Text);
				}

				// Checking one button of the set unchecks the other; the checked one can't be
				// unchecked while the set doesn't allow all up.
				left.Checked = true;
				right.Checked = true;
				Assert.False(left.Checked);
				// With AllowAllUp off, unchecking the only checked button is refused, so Right
				// stays checked.
				right.Checked = false;
				Assert.True(right.Checked);
			}
		}
	}
}
