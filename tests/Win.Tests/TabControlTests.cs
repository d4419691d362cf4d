using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Win.Tests
{
	public class TabControlTests
	{
		/// <summary>
		/// Exposes the protected input handlers so the tests can drive the control without real
		/// mouse or keyboard input.
		/// </summary>
		class TestTabControl : UltraTabControl
		{
			public void ClickTab(UltraTab tab)
			{
				// GetDescendant returns null for a tab that is scrolled out of view, so clicking
				// such a tab throws here.
				UIElement element = ((IUltraControlElement)this).MainUIElement.GetDescendant(typeof(TabItemUIElement), tab);
				Rectangle rect = element.Rect;
				// Clicks the centre of the tab: a tab at (2, 2) sized 60 by 20 is clicked at (32,
				// 12).
				var e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}

			public void Mouse(MouseEventArgs e)
			{
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}

			public bool Key(Keys keys)
			{
				// The message is left empty; ProcessCmdKey gets only the key data and returns true
				// when it handled the key.
				Message msg = new Message();
				return this.ProcessCmdKey(ref msg, keys);
			}
		}

		/// <summary>
		/// The index matches the tab index, and AssertShows compares the screen against it.
		/// </summary>
		static readonly Color[] PageColors = { Color.Red, Color.Lime, Color.Blue };

		// A form with a tab control of three tabs, each page with its own color and a button.
		static TestTabControl ThreeTabs(Form form)
		{
			var control = new TestTabControl { Dock = DockStyle.Fill };
			control.BeginInit();
			for (int i = 0; i < 3; i++)
			{
				var page = new UltraTabPageControl { BackColor = PageColors[i] };
				page.Controls.Add(new Button { Text = "b" + i, Location = new Point(5, 5), Size = new Size(40, 20) });
				control.Controls.Add(page);
				control.Tabs.Add(new UltraTab { Key = "k" + i, Text = "Tab " + i, TabPage = page });
			}
			control.EndInit();
			form.ClientSize = new Size(300, 200);
			form.Controls.Add(control);
			form.Show();
			// Lets the form lay out and paint before element rects or screen pixels are read.
			Application.DoEvents();
			return control;
		}

		static Color ScreenPixel(Control control, Point point)
		{
			// CopyFromScreen reads the real screen, so the form must be painted and uncovered;
			// Refresh paints it now.
			Application.DoEvents();
			control.Refresh();
			Point screen = control.PointToScreen(point);
			using (var bitmap = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.CopyFromScreen(screen, Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0);
			}
		}

		static void AssertShows(TestTabControl control, int index)
		{
			Assert.Same(control.Tabs[index], control.SelectedTab);
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == index, control.Tabs[i].TabPage.Visible);
			// The selected page fills exactly the control's display rectangle.
			Assert.Equal(control.DisplayRectangle, control.Tabs[index].TabPage.Bounds);
			// Sampled 10 px inside the page's bottom-right corner, away from the button at (5, 5).
			Point inPage = new Point(control.DisplayRectangle.Right - 10, control.DisplayRectangle.Bottom - 10);
			Assert.Equal(PageColors[index].ToArgb(), ScreenPixel(control, inPage).ToArgb());
		}

		[Fact]
		public void ClickingATabAndCtrlTabSelectItAndShowItsPage()
		{
			using (var form = new Form())
			{
				TestTabControl control = ThreeTabs(form);
				var changes = new List<string>();
				control.SelectedTabChanged += (s, e) => changes.Add(e.PreviousSelectedTab.Key + ">" + e.Tab.Key);
				AssertShows(control, 0);
				Assert.True(control.DisplayRectangle.Top > 10);      // the tab row is above the pages

				control.ClickTab(control.Tabs[1]);
				AssertShows(control, 1);

				Assert.True(control.Key(Keys.Control | Keys.Tab));
				AssertShows(control, 2);
				control.Key(Keys.Control | Keys.Tab);                // goes round to the first
				AssertShows(control, 0);
				control.Key(Keys.Control | Keys.Shift | Keys.Tab);   // and back
				AssertShows(control, 2);

				control.Tabs[1].Enabled = false;                     // a disabled tab is neither clicked nor stepped to
				control.ClickTab(control.Tabs[1]);
				// Stepping back from the third tab skips the disabled second tab and lands on the
				// first.
				control.Key(Keys.Control | Keys.Shift | Keys.Tab);
				AssertShows(control, 0);
				// One entry per selection change; the click on the disabled tab adds none.
				Assert.Equal(new[] { "k0>k1", "k1>k2", "k2>k0", "k0>k2", "k2>k0" }, changes);
			}
		}

		[Fact]
		public void ACancelledSelectedTabChangingKeepsTheSelectedTab()
		{
			using (var form = new Form())
			{
				TestTabControl control = ThreeTabs(form);
				control.ClickTab(control.Tabs[1]);
				int changed = 0;
				control.SelectedTabChanged += (s, e) => changed++;
				// Every change to the third tab is refused, whether it comes from a click or from
				// Ctrl+Tab.
				control.SelectedTabChanging += (s, e) => e.Cancel = e.Tab.Key == "k2";

				control.ClickTab(control.Tabs[2]);
				AssertShows(control, 1);
				control.Key(Keys.Control | Keys.Tab);
				AssertShows(control, 1);
				// A cancelled change raises no SelectedTabChanged.
				Assert.Equal(0, changed);

				control.ClickTab(control.Tabs[0]);
				AssertShows(control, 0);
				Assert.Equal(1, changed);
			}
		}

		[Fact]
		public void SharedControlsShowOnEveryPage()
		{
			using (var form = new Form())
			{
				// As designer code does: the shared control sits on the shared controls page.
				var control = new TestTabControl { Dock = DockStyle.Fill };
				var sharedPage = new UltraTabSharedControlsPage();
				var shared = new TextBox { Location = new Point(100, 5), Width = 60 };
				control.BeginInit();
				control.Controls.Add(sharedPage);
				for (int i = 0; i < 3; i++)
				{
					var page = new UltraTabPageControl();
					control.Controls.Add(page);
					control.Tabs.Add(new UltraTab { Key = "k" + i, Text = "Tab " + i, TabPage = page });
				}
				// The shared control is listed in SharedControls and parented to the shared page;
				// once a tab is selected it moves to that tab's page.
				control.SharedControls.AddRange(new Control[] { shared });
				control.SharedControlsPage = sharedPage;
				sharedPage.Controls.Add(shared);
				control.EndInit();
				form.Controls.Add(control);
				form.Show();
				Application.DoEvents();

				for (int i = 0; i < 3; i++)
				{
					control.SelectedTab = control.Tabs[i];
					Application.DoEvents();
					Assert.Same(control.Tabs[i].TabPage, shared.Parent);
					Assert.True(shared.Visible);
					Assert.False(sharedPage.Visible);
				}
			}
		}

		[Fact]
		public void TabsThatDoNotFitScrollAndTheSelectedTabIsScrolledIntoView()
		{
			using (var form = new Form())
			{
				var control = new TestTabControl { Dock = DockStyle.Fill };
				// Eight long titles in a 250-wide form do not all fit, so the row scrolls.
				for (int i = 0; i < 8; i++)
				{
					var page = new UltraTabPageControl();
					control.Controls.Add(page);
					control.Tabs.Add(new UltraTab { Key = "k" + i, Text = "Tab number " + i, TabPage = page });
				}
				form.ClientSize = new Size(250, 120);
				form.Controls.Add(control);
				form.Show();
				Application.DoEvents();

				UIElement main = ((IUltraControlElement)control).MainUIElement;
				Func<int, bool> shown = i => main.GetDescendant(typeof(TabItemUIElement), control.Tabs[i]) != null;
				Assert.True(shown(0));
				Assert.False(shown(7));

				control.Key(Keys.Control | Keys.Shift | Keys.Tab);      // round to the last tab: it is scrolled into view
				Assert.Same(control.Tabs[7], control.SelectedTab);
				Assert.True(shown(7));
				Assert.False(shown(0));

				// the scroll-back button shows the earlier tabs again, one at a time
				var back = (TabButtonUIElement)main.GetDescendant(typeof(TabButtonUIElement));
				Assert.Equal(TabButtonType.ScrollPrevious, back.TabButtonType);
				// At most eight clicks, so a button that never scrolls fails the assert instead of
				// looping forever. The button is looked up again after each click, so the next
				// click uses its current rect.
				for (int i = 0; i < 8 && !shown(0); i++)
				{
					Rectangle rect = back.Rect;
					// Clicks 4 px inside the button's top-left corner.
					var e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + 4, rect.Y + 4, 0);
					control.Mouse(e);
					back = (TabButtonUIElement)main.GetDescendant(typeof(TabButtonUIElement));
				}
				Assert.True(shown(0));
				Assert.False(back.Enabled);                               // nothing left to scroll back to
				// Scrolling the row does not change the selection.
				Assert.Same(control.Tabs[7], control.SelectedTab);
			}
		}
	}
}
