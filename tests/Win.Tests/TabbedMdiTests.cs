using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Win.Tests
{
	public class TabbedMdiTests
	{
		static readonly Color[] ChildColors = { Color.Red, Color.Lime, Color.Blue };

		// The row of tabs the manager put on the form, and a left click at the middle of one of its elements.
		static Control Strip(Form form)
		{
			// Single throws unless the form holds exactly one UltraControlBase, the strip the
			// manager added.
			return form.Controls.OfType<UltraControlBase>().Single();
		}

		static void ClickElement(Control strip, Type type, object context)
		{
			// With a null context, GetDescendant takes the first element of that type.
			UIElement element = ((IUltraControlElement)strip).MainUIElement.GetDescendant(type, context);
			Rectangle rect = element.Rect;
			var e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
			// These handlers are protected on Control, so they are called by reflection.
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(strip, new object[] { e });
			Application.DoEvents();
		}

		static Color ScreenPixel(Control control, Point point)
		{
			Application.DoEvents();
			control.Refresh();
			using (var bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(control.PointToScreen(point), Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		[Fact]
		public void ChildFormsShowAsTabsThatActivateTheirFormsAndGoWhenTheFormsClose()
		{
			using (var parent = new Form { IsMdiContainer = true, ClientSize = new Size(400, 300) })
			using (var manager = new UltraTabbedMdiManager())
			{
				manager.MdiParent = parent;
				// Setting MdiParent makes the manager findable from the parent form.
				Assert.Same(manager, MdiParentManager.GetTabbedMdiManager(parent));
				var events = new List<string>();
				manager.TabSelected += (s, e) => events.Add("selected " + e.Tab.Text);
				manager.TabClosing += (s, e) => events.Add("closing " + e.Tab.Text);
				manager.TabClosed += (s, e) => events.Add("closed " + e.Tab.Text);
				parent.Show();

				var children = new Form[3];
				for (int i = 0; i < 3; i++)
				{
					children[i] = new Form { Text = "Child " + i, MdiParent = parent, BackColor = ChildColors[i] };
					children[i].Show();
					// Pumping after each Show keeps the tabs in the order the children were shown.
					Application.DoEvents();
				}

				Control strip = Strip(parent);
				MdiTabGroup group = manager.TabGroups[0];
				Assert.Equal(new[] { "Child 0", "Child 1", "Child 2" }, group.Tabs.Cast<MdiTab>().Select(t => t.Text));
				Assert.True(strip.Visible);
				Assert.Equal(3, group.Tabs.Cast<MdiTab>().Count(t => ((IUltraControlElement)strip).MainUIElement.GetDescendant(typeof(TabItemUIElement), t) != null));
				Assert.Same(children[2], manager.ActiveTab.Form);

				// the children fill the client area below the row of tabs
				MdiClient client = parent.Controls.OfType<MdiClient>().Single();
				// The MdiClient begins exactly where the strip ends.
				Assert.Equal(strip.Bottom, client.Top);
				// (200, 150) is well inside the client area and reads the back color of the active
				// child.
				Assert.Equal(ChildColors[2].ToArgb(), ScreenPixel(client, new Point(200, 150)).ToArgb());

				// Cleared so that only the events from the click and the close are compared.
				events.Clear();
				ClickElement(strip, typeof(TabItemUIElement), group.Tabs[0]);
				Assert.Same(children[0], parent.ActiveMdiChild);
				Assert.Same(group.Tabs[0], manager.ActiveTab);
				Assert.Equal(ChildColors[0].ToArgb(), ScreenPixel(client, new Point(200, 150)).ToArgb());

				children[1].Close();
				Application.DoEvents();
				Assert.Equal(new[] { "Child 0", "Child 2" }, group.Tabs.Cast<MdiTab>().Select(t => t.Text));
				// Closing a child's form itself raises TabClosed but neither TabClosing nor
				// TabSelected.
				Assert.Equal(new[] { "selected Child 0", "closed Child 1" }, events);
			}
		}

		[Fact]
		public void TheCancelableTabClosingEventCanKeepATabOpen()
		{
			using (var parent = new Form { IsMdiContainer = true, ClientSize = new Size(400, 300) })
			using (var manager = new UltraTabbedMdiManager { MdiParent = parent })
			{
				parent.Show();
				var first = new Form { Text = "First", MdiParent = parent };
				var second = new Form { Text = "Second", MdiParent = parent };
				first.Show();
				second.Show();
				Application.DoEvents();

				int closing = 0;
				manager.TabClosing += (s, e) => { closing++; e.Cancel = e.Tab.Form == second; };

				// The first tab button closes the active tab. With the second tab active, the
				// handler cancels the close.
				ClickElement(Strip(parent), typeof(TabButtonUIElement), null);
				Assert.Equal(1, closing);
				Assert.False(second.IsDisposed);
				Assert.Equal(2, manager.TabGroups[0].Tabs.Count);
				// A cancelled close leaves the tab, its form and the activation as they were.
				Assert.Same(second, manager.ActiveTab.Form);

				// with the event turned off in the event manager, the handler is not asked
				manager.EventManager.SetEnabled(TabbedMdiEventIds.TabClosing, false);
				ClickElement(Strip(parent), typeof(TabButtonUIElement), null);
				Assert.Equal(1, closing);
				// With the event off, the close goes ahead: the form is disposed and the first tab
				// becomes active.
				Assert.True(second.IsDisposed);
				Assert.Equal(new[] { "First" }, manager.TabGroups[0].Tabs.Cast<MdiTab>().Select(t => t.Text));
				Assert.Same(first, manager.ActiveTab.Form);
			}
		}

		[Fact]
		public void ASavedLayoutRestoresTheTabsInOrderThroughStoreTabAndRestoreTab()
		{
			using (var parent = new Form { IsMdiContainer = true, ClientSize = new Size(400, 300) })
			using (var manager = new UltraTabbedMdiManager { MdiParent = parent })
			{
				parent.Show();
				var forms = new Dictionary<string, Form>();
				foreach (string name in new[] { "a", "b", "c" })
				{
					forms[name] = new Form { Name = name, Text = name.ToUpper(), MdiParent = parent };
					forms[name].Show();
				}
				// The first form is hidden before saving, so its restore reports WasVisible false.
				forms["b"].Activate();
				forms["a"].Hide();
				Application.DoEvents();

				// PersistedInfo carries the form's name into the layout; it is all the RestoreTab
				// handler has to find a form.
				manager.StoreTab += (s, e) => e.Tab.PersistedInfo = e.Tab.Form.Name;
				var layout = new System.IO.MemoryStream();
				manager.SaveAsBinary(layout);

				// the children come back in another order; "c" has no form any more
				foreach (Form form in forms.Values)
					form.Close();
				Application.DoEvents();
				var restored = new List<string>();
				manager.RestoreTab += (s, e) =>
				{
					string name = (string)e.Tab.PersistedInfo;
					restored.Add(name + (e.WasVisible ? "" : " hidden"));
					// When no form is given, the tab is dropped. "c" is reported as restored but
					// gets no tab.
					if (name == "c")
						return;
					e.Form = new Form { Name = name, Text = name.ToUpper() + "2", MdiParent = parent };
					e.Form.Visible = e.WasVisible;
				};
				// "d" is open before the load and is not in the layout. It stays after the
				// restored tabs, with null PersistedInfo.
				new Form { Name = "d", Text = "D", MdiParent = parent }.Show();
				Application.DoEvents();

				// Rewound because SaveAsBinary left the position at the end.
				layout.Position = 0;
				manager.LoadFromBinary(layout);
				Application.DoEvents();

				Assert.Equal(new[] { "a hidden", "b", "c" }, restored);
				MdiTabsCollection tabs = manager.TabGroups[0].Tabs;
				Assert.Equal(new[] { "A2", "B2", "D" }, tabs.Cast<MdiTab>().Select(t => t.Text));
				Assert.Equal(new object[] { "a", "b", null }, tabs.Cast<MdiTab>().Select(t => t.PersistedInfo));
				Assert.False(tabs[0].Visible);
			}
		}
	}
}
