using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinCarousel;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinLiveTileView;
using Infragistics.Win.UltraWinOfficeNavBar;
using Xunit;

namespace Win.Tests
{
	public class NavigationControlsTests
	{
		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			// OnMouseDown and OnMouseUp are protected, hence reflection; an override in the
			// control still runs.
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			// Lets work posted by the handlers run before the caller asserts.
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
				// The root is skipped. With T as object, every element whose context is not null
				// matches.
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
			// Reference equality on the context. The lowest element wins, and First throws if no
			// element holds it.
			return ElementsOf<object>(root).Where(e => e.GetContext(context.GetType(), false) == context)
				.Select(e => e.Rect).OrderBy(r => r.Height).First();
		}

		/// <summary>
		/// The bar has no parent; the caller adds it to a form, which disposes it.
		/// </summary>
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
				// Taken before collapsing, to compare with the layout afterwards.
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
				// The point where Sent was no longer raises ItemClick for it.
				ClickAt(bar, Center(sent));
				Assert.NotSame(mail.Items[1], clicked);

				ClickAt(bar, Center(RectOf(bar.UIElement, mail)));
				Assert.True(mail.Expanded);
				// Expanding again puts the second header back exactly where it was.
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
				// In a 400 px high bar this is near the bottom.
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
			static Color PixelAt(Control control, Point at)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				// DrawToBitmap renders the control into the bitmap; the point must lie inside the
				// control, or GetPixel throws.
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				return bitmap.GetPixel(at.X, at.Y);
			}
		}

		[Fact]
		public void OfficeNavBarShowsItsItemsAsTheDisplayStyleSaysAndAClickSelectsOne()
		{
			using (var form = new Form { ClientSize = new Size(400, 60) })
			using (var bar = new UltraOfficeNavBar { Size = new Size(400, 40) })
			using (var red = new Bitmap(16, 16))
			{
				using (var g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				bar.BeginUpdate();
				foreach (string text in new[] { "Mail", "Calendar and tasks", "People" })
					bar.Items.Add(new NavBarItem { Text = text, Image = red });
				bar.EndUpdate();
				bar.ItemSettings.DisplayStyle = ItemDisplayStyle.Text;
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				// Text: each item as wide as its text, and no image drawn.
				Rectangle mail = RectOf(bar.UIElement, bar.Items[0]), calendar = RectOf(bar.UIElement, bar.Items[1]);
				// "Calendar and tasks" has much more text than "Mail".
				Assert.True(calendar.Width > mail.Width + 30);
				// 12 px in and halfway down, inside where a 16 px image would be drawn.
				Assert.NotEqual(Color.Red.ToArgb(), PixelAt(bar, new Point(mail.Left + 12, mail.Top + mail.Height / 2)).ToArgb());

				// Image: every item is its image, drawn.
				bar.ItemSettings.DisplayStyle = ItemDisplayStyle.Image;
				mail = RectOf(bar.UIElement, bar.Items[0]);
				calendar = RectOf(bar.UIElement, bar.Items[1]);
				Assert.Equal(mail.Width, calendar.Width);
				Assert.Equal(Color.Red.ToArgb(), PixelAt(bar, new Point(calendar.Left + 12, calendar.Top + calendar.Height / 2)).ToArgb());

				bar.ItemSettings.DisplayStyle = ItemDisplayStyle.ImageAndText;
				calendar = RectOf(bar.UIElement, bar.Items[1]);
				Assert.Equal(Color.Red.ToArgb(), PixelAt(bar, new Point(calendar.Left + 12, calendar.Top + calendar.Height / 2)).ToArgb());
				Assert.True(calendar.Width > mail.Width + 30);

				int changes = 0;
				bar.SelectedItemChanged += (s, e) => changes++;
				ClickAt(bar, Center(RectOf(bar.UIElement, bar.Items[2])));
				Assert.Same(bar.Items[2], bar.SelectedItem);
				// The click raises SelectedItemChanged exactly once.
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void CarouselOfFiveScrollsByItsNextAndPreviousButtonsAndSelectsOnClickAndNoneOnASecondClick()
		{
			using (var form = new Form { ClientSize = new Size(480, 320) })
			using (var carousel = new UltraCarousel { Size = new Size(460, 300) })
			{
				for (int i = 0; i < 5; i++)
					carousel.Items.Add(null, "Item " + i);
				// Three slots for five items; scale 0.3 at both ends and 1 in the middle, so the
				// middle item is largest.
				carousel.Path.ItemSlots = 3;
				carousel.Path.ScalingStops.Add(0, 0.3f);
				carousel.Path.ScalingStops.Add(.5f, 1);
				carousel.Path.ScalingStops.Add(1, 0.3f);
				carousel.ScrollButtons = CarouselScrollButtonTypes.NextPreviousItem;
				carousel.SelectionType = Infragistics.Win.UltraWinCarousel.SelectionType.SingleOrNone;
				form.Controls.Add(carousel);
				form.Show();
				Application.DoEvents();

				// The items in the order drawn.
				Func<CarouselItem[]> shown = () =>
				{
					carousel.UIElement.VerifyChildElements(true);
					return carousel.UIElement.ChildElements.Cast<UIElement>().Select(e => e.GetContext(typeof(CarouselItem), false) as CarouselItem).Where(i => i != null).ToArray();
				};
				// Three slots of five items; the middle one in front (largest, drawn last).
				Assert.Equal(new[] { "Item 0", "Item 1", "Item 2" }, shown().Select(i => i.Text).OrderBy(t => t));
				Assert.Equal("Item 1", shown().Last().Text);

				// The buttons in the bottom right corner: previous, then next.
				var buttons = carousel.UIElement.ChildElements.Cast<UIElement>().Where(e => e is ButtonUIElementBase).ToList();
				Assert.Equal(2, buttons.Count);
				Assert.True(buttons[1].Rect.Right > 440 && buttons[1].Rect.Bottom > 280);
				ClickAt(carousel, Center(buttons[1].Rect));
				ClickAt(carousel, Center(buttons[1].Rect));
				// Two Next clicks move FirstVisibleIndex from 0 to 2, and the middle slot then
				// holds Item 3.
				Assert.Equal(2, carousel.FirstVisibleIndex);
				Assert.Equal("Item 3", shown().Last().Text);
				// The first button is Previous.
				ClickAt(carousel, Center(carousel.UIElement.ChildElements.Cast<UIElement>().First(e => e is ButtonUIElementBase).Rect));
				Assert.Equal("Item 2", shown().Last().Text);
				// Round the end: the previous button from the first item shows the last.
				ClickAt(carousel, Center(carousel.UIElement.ChildElements.Cast<UIElement>().First(e => e is ButtonUIElementBase).Rect));
				ClickAt(carousel, Center(carousel.UIElement.ChildElements.Cast<UIElement>().First(e => e is ButtonUIElementBase).Rect));
				// From 2, back to 1, then to 0; the middle slot holds index (0 + 1) mod 5 = 1, so
				// Item 1 is in front.
				Assert.Equal(4, carousel.FirstVisibleIndex);
				Assert.Equal("Item 0", shown().Last().Text);

				CarouselItem front = shown().Last();
				ClickAt(carousel, Center(RectOf(carousel.UIElement, front)));
				Assert.Same(front, carousel.SelectedItem);
				// With SingleOrNone, a second click on the selected item clears the selection.
				ClickAt(carousel, Center(RectOf(carousel.UIElement, front)));
				Assert.Null(carousel.SelectedItem);

				carousel.SelectionType = Infragistics.Win.UltraWinCarousel.SelectionType.Default;
				// With Default, clicking the selected item again keeps it selected.
				ClickAt(carousel, Center(RectOf(carousel.UIElement, front)));
				ClickAt(carousel, Center(RectOf(carousel.UIElement, front)));
				Assert.Same(front, carousel.SelectedItem);
			}
		}
			[Fact]
		public void LiveTileViewLaysOutAGroupOfAMediumAndAWideStaticTileAndRaisesTheTileClick()
		{
			using (var form = new Form { ClientSize = new Size(640, 380) })
			using (var view = new UltraLiveTileView { Size = new Size(600, 360) })
			using (var picture = new Bitmap(75, 75))
			{
				using (var g = Graphics.FromImage(picture))
					g.Clear(Color.Yellow);
				view.ExpandButtonVisibility = ExpandCollapseButtonVisibility.WhenNeeded;
				// As the canvas builds its browser tiles: a group by key, static tiles with their text and image.
				TileGroup group = view.Groups.Add("Browsers", "Browsers");
				var medium = new StaticTile { Key = "fox" };
				group.Tiles.Add(medium);
				medium.DefaultView.Text = "Fox";
				medium.DefaultView.Image.Scale100Percent.Image = picture;
				var wide = new StaticTile { Key = "wide" };
				group.Tiles.Add(wide);
				wide.CurrentSize = TileSize.Wide;
				wide.DefaultView.Text = "Wide";
				wide.Appearance.Normal.BackColor = Color.FromArgb(10, 145, 80);
				wide.Appearance.Normal.BackColor2 = Color.FromArgb(0, 165, 85);
				form.Controls.Add(view);
				// The pointer off the view, where an earlier test may have left it: a hovered tile takes its hot-tracked look.
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				RealInput.MoveTo(new Point(screen.Right - 1, screen.Bottom - 1));
				form.Show();
				Application.DoEvents();

				TileBase found;
				Assert.True(view.Groups["Browsers"].Tiles.TryGetValue("wide", out found));
				Assert.Same(wide, found);

				// The medium tile first, the wide one under it (a row holds one wide width), both under the caption.
				Rectangle m = RectOf(view.UIElement, medium), w = RectOf(view.UIElement, wide), caption = RectOf(view.UIElement, group);
				// A wide tile is two medium widths plus the 10 px gap: 2 × 150 + 10 = 310.
				Assert.Equal(new Size(150, 150), m.Size);
				Assert.Equal(new Size(310, 150), w.Size);
				Assert.Equal(m.Left, w.Left);
				// 10 px between rows.
				Assert.Equal(m.Bottom + 10, w.Top);
				Assert.True(caption.Bottom <= m.Top);
				Assert.Equal(Color.Yellow.ToArgb(), PixelAt(view, Center(m)).ToArgb());
				// Near the top edge the wide tile shows its BackColor.
				Assert.Equal(Color.FromArgb(10, 145, 80).ToArgb(), PixelAt(view, new Point(w.Right - 3, w.Top + 1)).ToArgb());
				// Everything fits: no expand button.
				Assert.DoesNotContain(view.UIElement.ChildElements.Cast<UIElement>(), e => e is ButtonUIElementBase);

				TileBase clicked = null;
				view.TileClick += (s, e) => clicked = e.Tile;
				ClickAt(view, Center(w));
				Assert.Same(wide, clicked);
				// A click on empty space right of the tile raises no TileClick, so clicked is
				// unchanged.
				ClickAt(view, new Point(w.Right + 20, w.Top + 5));
				Assert.Same(wide, clicked);
				ClickAt(view, Center(m));
				Assert.Same(medium, clicked);
			}
		}
	}
}
