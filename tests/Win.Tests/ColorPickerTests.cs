using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class ColorPickerTests
	{
		class TestColorPicker : UltraColorPicker
		{
			public void Press(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		static Color Pixel(Control control, int x, int y)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				return bitmap.GetPixel(x, y);
			}
		}

		// The palette's window is the picker's own; its protected mouse handlers are called as its messages would call them.
		static void ClickPalette(Form palette, Point point)
		{
			var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
			// OnClick takes EventArgs, so each lookup picks its parameter type. The same
			// MouseEventArgs serves all four calls, in the order a click produces them.
			foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp", "OnClick" })
				palette.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { handler == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(palette, new object[] { e });
		}

		[Fact]
		public void ButtonDropsDownThePaletteUnderThePickerAndASwatchClickedPicksItsColour()
		{
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(300, 250) })
			using (var picker = new TestColorPicker { Location = new Point(10, 10), Size = new Size(150, 22) })
			{
				form.Controls.Add(picker);
				form.Show();
				int changes = 0;
				picker.ColorChanged += (s, e) => changes++;
				// (6, 10) falls on the picker's colour swatch, black before any pick.
				Assert.Equal(Color.Black.ToArgb(), Pixel(picker, 6, 10).ToArgb());

				// Five pixels from the right edge lands on the drop-down button.
				picker.Press(picker.Width - 5, 10);         // the drop-down button
				Assert.True(picker.IsDroppedDown);
				Form palette = picker.Palette;
				Assert.True(palette.Visible);
				// The palette's top-left corner is the picker's bottom-left corner on screen.
				Assert.Equal(picker.PointToScreen(new Point(0, picker.Height)), palette.Location);

				// Third row, second column: sandy brown, drawn in the palette.
				var swatch = new Point(1 + 2 + 1 * 20 + 9, 1 + 2 + 2 * 20 + 9);
				Assert.Equal(Color.SandyBrown.ToArgb(), Pixel(palette, swatch.X, swatch.Y).ToArgb());
				ClickPalette(palette, swatch);

				Assert.False(picker.IsDroppedDown);
				Assert.False(palette.Visible);
				Assert.Equal(Color.SandyBrown, picker.Color);
				Assert.Equal(1, changes);
				Assert.Equal(Color.SandyBrown.ToArgb(), Pixel(picker, 6, 10).ToArgb());

				picker.Press(picker.Width - 5, 10);
				// The second press closes the palette, and the change count stays at 1.
				picker.Press(picker.Width - 5, 10);         // pressed again: closes without a change
				Assert.False(picker.IsDroppedDown);
				Assert.Equal(1, changes);
			}
		}
	}
}
