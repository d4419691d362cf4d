using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

namespace Win.Tests
{
	public class NavigationControlsTests
	{
		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Application.DoEvents();
		}

		static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		// The elements of the control's element tree (depth first) that hold a context of type T.
		static List<UIElement> ElementsOf<T>(ControlUIElementBase root)
		{
			root.VerifyChildElements(true);
			var found = new List<UIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e != root && e.GetContext(typeof(T), false) is T)
					found.Add(e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		static Rectangle RectOf(ControlUIElementBase root, object context)
		{
			root.VerifyChildElements(true);
			return ElementsOf<object>(root).Where(e => e.GetContext(context.GetType(), false) == context)
				.Select(e => e.Rect).OrderBy(r => r.Height).First();
		}

		static UltraExplorerBar TwoGroupsOfThree(out UltraExplorerBarGroup first, out UltraExplorerBarGroup second)
		{
			var bar = new UltraExplorerBar { Size = new Size(220, 400) };
			first = new UltraExplorerBarGroup { Text = "Mail" };
			first.Items.AddRange(new[] { new UltraExplorerBarItem { Text = "Inbox" }, new UltraExplorerBarItem { Text = "Sent" }, new UltraExplorerBarItem { Text = "Drafts" } });
			second = new UltraExplorerBarGroup { Text = "Folders" };
			second.Items.AddRange(new[] { new UltraExplorerBarItem { Text = "Work" }, new UltraExplorerBarItem { Text = "Home" }, new UltraExplorerBarItem { Text = "Archive" } });
			bar.Groups.AddRange(new[] { first, second });
			return bar;
		}

		[Fact]
		public void ExplorerBarHeaderClickCollapsesAndExpandsAndItemClickRaisesItemClick()
		{
			using (var form = new Form { ClientSize = new Size(240, 420) })
			{
				UltraExplorerBarGroup mail, folders;
				var bar = TwoGroupsOfThree(out mail, out folders);
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				UltraExplorerBarItem clicked = null;
				bar.ItemClick += (s, e) => clicked = e.Item;
				Rectangle sent = RectOf(bar.UIElement, mail.Items[1]);
				Rectangle foldersHeader = RectOf(bar.UIElement, folders);
				ClickAt(bar, Center(sent));
				Assert.Same(mail.Items[1], clicked);

				// Closing the first group hides its items and moves the second group up.
				ClickAt(bar, Center(RectOf(bar.UIElement, mail)));
				Assert.False(mail.Expanded);
				Assert.DoesNotContain(ElementsOf<UltraExplorerBarItem>(bar.UIElement), e => e.GetContext(typeof(UltraExplorerBarItem), false) == mail.Items[0]);
				Assert.True(RectOf(bar.UIElement, folders).Top < foldersHeader.Top);
				clicked = null;
				ClickAt(bar, Center(sent));
				Assert.NotSame(mail.Items[1], clicked);

				ClickAt(bar, Center(RectOf(bar.UIElement, mail)));
				Assert.True(mail.Expanded);
				Assert.Equal(foldersHeader, RectOf(bar.UIElement, folders));
			}
		}

		[Fact]
		public void NavigationPaneGroupClickSelectsTheGroupAndShowsItsItems()
		{
			using (var form = new Form { ClientSize = new Size(240, 420) })
			{
				UltraExplorerBarGroup mail, folders;
				var bar = TwoGroupsOfThree(out mail, out folders);
				bar.Style = UltraExplorerBarStyle.OutlookNavigationPane;
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				Func<UltraExplorerBarItem[]> shown = () => ElementsOf<UltraExplorerBarItem>(bar.UIElement)
					.Select(e => (UltraExplorerBarItem)e.GetContext(typeof(UltraExplorerBarItem), false)).Distinct().ToArray();
				Assert.Same(mail, bar.SelectedGroup);
				Assert.Equal(mail.Items.Cast<UltraExplorerBarItem>(), shown().OrderBy(i => i.Group.Items.IndexOf(i)));

				// The group buttons are at the bottom; the second one selects its group.
				Rectangle button = ElementsOf<UltraExplorerBarGroup>(bar.UIElement)
					.Where(e => e.GetContext(typeof(UltraExplorerBarGroup), false) == folders).Select(e => e.Rect).Single();
				Assert.True(button.Bottom > 350);
				ClickAt(bar, Center(button));
				Assert.Same(folders, bar.SelectedGroup);
				Assert.Equal(folders.Items.Cast<UltraExplorerBarItem>(), shown().OrderBy(i => i.Group.Items.IndexOf(i)));

				UltraExplorerBarItem clicked = null;
				bar.ItemClick += (s, e) => clicked = e.Item;
				ClickAt(bar, Center(RectOf(bar.UIElement, folders.Items[2])));
				Assert.Same(folders.Items[2], clicked);
			}
		}
	}
}
