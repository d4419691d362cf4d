using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Xunit;

namespace Win.Tests
{
	public class NavigationBarTests
	{
		// As the control passes a click on to its elements: mouse down, mouse up, then the click.
		static void Click(ControlUIElementBase controlElement, UIElement element)
		{
			Rectangle r = element.Rect;
			Point p = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			// The cursor is moved to the same point, so code that reads the cursor position agrees
			// with the event arguments.
			Cursor.Position = controlElement.Control.PointToScreen(p);
			// A move comes first, as the pointer arrives before the button is pressed.
			controlElement.ProcessMouseMove(controlElement.Control, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			controlElement.ProcessMouseDown(controlElement.Control, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			controlElement.ProcessMouseUp(controlElement.Control, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			controlElement.ProcessClick(controlElement.Control, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		static List<string> PathShown(UltraNavigationBar bar)
		{
			// So the child elements show the path as it is now.
			bar.UIElement.VerifyChildElements(true);
			return bar.UIElement.ChildElements.OfType<LocationUIElement>().Select(e => e.Location.DisplayTextResolved).ToList();
		}

		[Fact]
		public void BarShowsThePathDropsDownALocationsChildrenAndNavigatesToThePickedOne()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			using (var bar = new UltraNavigationBar { Bounds = new Rectangle(0, 0, 400, 24) })
			{
				var initialized = new List<string>();
				bar.InitializeLocations += (s, e) =>
				{
					// Children are added only when a location is initialized: two under C:, one
					// under Answer.
					string key = ((KeyedSubObjectBase)e.ParentLocation).Key;
					initialized.Add(key);
					if (key == "C:") { e.ParentLocation.Locations.Add("Program Files"); e.ParentLocation.Locations.Add("Answer"); }
					if (key == "Answer") e.ParentLocation.Locations.Add("To");
				};
				((KeyedSubObjectBase)bar.RootLocation).Key = "C:";
				var changes = new List<SelectedLocationChangeKind>();
				bar.SelectedLocationChanged += (s, e) => changes.Add(e.ChangeKind);
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				Assert.Equal("Program Files", bar.NavigateTo(@"C:\Program Files", true).Key);
				Assert.Equal(new[] { "C:", "Program Files" }, PathShown(bar));

				// The root's drop-down button opens the list of its children below the bar.
				var root = bar.UIElement.ChildElements.OfType<LocationUIElement>().First();
				Click(bar.UIElement, root.GetDescendant(typeof(LocationDropDownButtonUIElement)));
				Assert.Same(bar.RootLocation, bar.ExpandedLocation);
				Control list = DropDownManager.GetCurrentDropDownControl(bar);
				Assert.NotNull(list);
				Assert.True(list.Visible);
				Assert.IsType<DropDownManager.DropDownFormBase>(list.Parent);
				Assert.Equal(bar.PointToScreen(new Point(0, root.Rect.Bottom)).Y, list.Parent.Top);   // right below the location
				var listElement = ((UltraLocationsDropDownListControl)list).UIElement;
				listElement.VerifyChildElements(true);
				var items = listElement.LocationElements;
				// Paint now, since CopyFromScreen reads the screen; the list must be on screen and
				// not covered.
				list.Refresh();
				using (var shot = new Bitmap(list.Width, list.Height))
				{
					using (var g = Graphics.FromImage(shot))
						g.CopyFromScreen(list.PointToScreen(Point.Empty), Point.Empty, shot.Size);
					// The pixel at the left edge, halfway down.
					Assert.Equal(SystemColors.ControlDark.ToArgb(), shot.GetPixel(0, list.Height / 2).ToArgb());   // the list's border
					Rectangle answer = items[1].Rect;
					bool textDrawn = false;
					// Any pixel in the Answer item darker than brightness 0.4 counts as drawn
					// text.
					for (int x = answer.Left; x < answer.Right; x++)
						for (int y = answer.Top; y < answer.Bottom; y++)
							textDrawn |= shot.GetPixel(x, y).GetBrightness() < 0.4f;
					Assert.True(textDrawn);
				}
				Assert.Equal(new[] { "Program Files", "Answer" }, items.Select(i => i.Location.Key).ToArray());

				// Picking "Answer" closes the list and navigates there.
				Click(listElement, items[1]);
				Assert.Null(bar.ExpandedLocation);
				Assert.Null(DropDownManager.GetCurrentDropDownControl(bar));
				Assert.Equal("Answer", bar.SelectedLocation.Key);
				Assert.Equal(@"C:\Answer", bar.SelectedLocation.GetFullPath(FullPathFormat.AllAncestors));
				Assert.Equal(new[] { "C:", "Answer" }, PathShown(bar));
				// One change for NavigateTo and one for the picked item; opening the list adds
				// none.
				Assert.Equal(new[] { SelectedLocationChangeKind.NavigateTo, SelectedLocationChangeKind.ListItemClick }, changes.ToArray());
				// Each location is initialized once, in the order it was first needed.
				Assert.Equal(new[] { "C:", "Program Files", "Answer" }, initialized.ToArray());
			}
		}
	
		[Fact]
		public void CancellingLocationExpandingKeepsTheListClosed()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			using (var bar = new UltraNavigationBar { Bounds = new Rectangle(0, 0, 400, 24) })
			{
				bar.InitializeLocations += (s, e) => { if (e.ParentLocation.IsRootLocation) e.ParentLocation.Locations.Add("Child"); };
				var events = new List<string>();
				bar.LocationExpanding += (s, e) => { events.Add("expanding"); e.Cancel = true; };
				bar.LocationExpanded += (s, e) => events.Add("expanded");
				form.Controls.Add(bar);
				form.Show();
				bar.UIElement.VerifyChildElements(true);

				var root = bar.UIElement.ChildElements.OfType<LocationUIElement>().First();
				Click(bar.UIElement, root.GetDescendant(typeof(LocationDropDownButtonUIElement)));
				Assert.Null(bar.ExpandedLocation);
				Assert.Null(DropDownManager.GetCurrentDropDownControl(bar));
				// Cancelled, so LocationExpanded is never raised.
				Assert.Equal(new[] { "expanding" }, events.ToArray());
			}
		}

		[Fact]
		public void AWheelTurnOfLessThanANotchTowardTheUserScrollsTheListDown()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			using (var bar = new UltraNavigationBar { Bounds = new Rectangle(0, 0, 400, 24), MaximumDropDownItems = 5 })
			{
				// Twenty children with at most five shown, so the list can scroll.
				bar.InitializeLocations += (s, e) => { if (e.ParentLocation.IsRootLocation) for (int i = 0; i < 20; i++) e.ParentLocation.Locations.Add("Folder " + i); };
				form.Controls.Add(bar);
				form.Show();
				bar.UIElement.VerifyChildElements(true);

				var root = bar.UIElement.ChildElements.OfType<LocationUIElement>().First();
				Click(bar.UIElement, root.GetDescendant(typeof(LocationDropDownButtonUIElement)));
				var list = (UltraLocationsDropDownListControl)DropDownManager.GetCurrentDropDownControl(bar);
				Assert.Equal(0, list.ScrollManager.ScrollPosition);

				// A fine-grained wheel (or touch pad) reports a fraction of a notch: -40 is down.
				list.OnMouseWheelHelper(new MouseEventArgs(MouseButtons.None, 0, 10, 10, -40), true);
				Assert.Equal(1, list.ScrollManager.ScrollPosition);
				list.OnMouseWheelHelper(new MouseEventArgs(MouseButtons.None, 0, 10, 10, 40), true);
				Assert.Equal(0, list.ScrollManager.ScrollPosition);
			}
		}
}
}
