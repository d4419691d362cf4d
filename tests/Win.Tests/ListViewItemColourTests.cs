using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.ConditionalFormatting;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Win.Tests
{
	public class ListViewItemColourTests
	{
		static List<UltraListViewItemUIElement> ItemElements(UltraListView listView)
		{
			UIElement root = listView.UIElement;
			// The element tree is rebuilt before the walk, so it is not read stale or empty.
			root.VerifyChildElements(true);
			var found = new List<UltraListViewItemUIElement>();
			var stack = new Stack<UIElement>();
			stack.Push(root);
			// The walk is depth first and the order found is not kept, which the count check does
			// not need.
			while (stack.Count > 0)
			{
				UIElement e = stack.Pop();
				if (e is UltraListViewItemUIElement)
					found.Add((UltraListViewItemUIElement)e);
				foreach (UIElement child in e.ChildElements)
					stack.Push(child);
			}
			return found;
		}

		static Bitmap Screenshot()
		{
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			// The drop-down opens outside the form, so the whole screen is captured rather than
			// the form alone.
			var screen = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(screen))
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			return screen;
		}

		[Fact]
		public void StyleSelectorPaletteSwatchesShowTheirStylesFill()
		{
			using (var form = new Form { ClientSize = new Size(300, 300), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
			{
				var manager = new StyleAppearancesManager();
				var button = new StyleSelectorDropDownButton(manager) { Bounds = new Rectangle(10, 10, 80, 23) };
				form.Controls.Add(button);
				form.Show();
				RealInput.Pump(300);

				RealInput.Click(button, new Point(40, 11));
				RealInput.Pump(300);
				Assert.True(button.IsDroppedDown);
				var palette = (UltraListView)typeof(StyleSelectorDropDown).GetField("lvDefaultPalette", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button.DropDownControl);
				List<UltraListViewItemUIElement> swatches = ItemElements(palette);
				Assert.Equal(24, swatches.Count);

				using (Bitmap screen = Screenshot())
				{
					foreach (UltraListViewItemUIElement swatch in swatches)
					{
						// Most of the swatch around its "Aa" text shows the style's fill.
						Rectangle rect = palette.RectangleToScreen(swatch.Rect);
						int fill = swatch.Item.Appearance.BackColor.ToArgb();
						int filled = 0;
						for (int x = rect.Left; x < rect.Right; x++)
							for (int y = rect.Top; y < rect.Bottom; y++)
								if (screen.GetPixel(x, y).ToArgb() == fill)
									filled++;
						// Over a third must match: an 80 by 20 swatch (1600 pixels) needs at least
						// 534.
						Assert.True(filled * 3 > rect.Width * rect.Height, swatch.Item.Tag + ": " + filled + " of " + rect.Width * rect.Height + " pixels filled");
					}
				}
			}
		}
	}
}
