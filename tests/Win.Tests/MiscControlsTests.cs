using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	public class MiscControlsTests
	{
		/// <summary>
		/// Exposes the protected mouse and key handlers so the test can drive the button directly.
		/// </summary>
		class TestButton : UltraButton
		{
			public void Mouse(bool down, int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				if (down) this.OnMouseDown(e); else this.OnMouseUp(e);
			}

			public void Key(Keys key)
			{
				this.OnKeyDown(new KeyEventArgs(key));
				// Sends the down and the up, as one key press does.
				this.OnKeyUp(new KeyEventArgs(key));
			}
		}

		/// <summary>
		/// Renders the whole control off screen before sampling, so x and y must fall inside its
		/// size.
		/// </summary>
		static Color PixelAt(Control control, int x, int y)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				return bitmap.GetPixel(x, y);
			}
		}

		[Fact]
		public void ButtonClicksOnceForAReleaseOverItOrEnterAndPaintsThePressedAppearanceWhilePressed()
		{
			using (var form = new Form())
			using (var button = new TestButton { Size = new Size(80, 30), ButtonStyle = UIElementButtonStyle.Borderless })
			{
				button.Appearance.BackColor = Color.Blue;
				button.PressedAppearance.BackColor = Color.Red;
				form.Controls.Add(button);
				form.Show();
				int clicks = 0;
				button.Click += (s, e) => clicks++;

				button.Mouse(true, 10, 10);
				// Borderless, so the centre pixel shows the pressed back colour rather than a
				// border.
				Assert.Equal(Color.Red.ToArgb(), PixelAt(button, 40, 15).ToArgb());
				// A release at another point still inside the button counts as a click.
				button.Mouse(false, 12, 12);
				Assert.Equal(1, clicks);
				Assert.Equal(Color.Blue.ToArgb(), PixelAt(button, 40, 15).ToArgb());

				button.Mouse(true, 10, 10);
				button.Mouse(false, 200, 10);      // released off the button
				Assert.Equal(1, clicks);

				button.Key(Keys.Enter);
				Assert.Equal(2, clicks);

				button.Enabled = false;
				button.Mouse(true, 10, 10);
				button.Mouse(false, 10, 10);
				// Disabled, the button takes no click from the mouse or from PerformClick.
				button.PerformClick();
				Assert.Equal(2, clicks);
			}
		}

		[Fact]
		public void PanelHoldsItsChildrenInTheClientAreaShowsItsAppearanceAndReportsMovesOverIt()
		{
			using (var form = new Form())
			using (var panel = new UltraPanel { Size = new Size(100, 60) })
			{
				var label = new UltraLabel { Text = "x", Location = new Point(70, 40), Size = new Size(20, 15) };
				panel.ClientArea.Controls.Add(label);
				panel.Appearance.BackColor = Color.Green;
				form.Controls.Add(panel);
				form.Show();

				Assert.Same(panel.ClientArea, label.Parent);
				// The client area fills the panel's whole client rectangle.
				Assert.Equal(panel.ClientRectangle, panel.ClientArea.Bounds);
				Assert.Equal(Color.Green.ToArgb(), PixelAt(panel.ClientArea, 10, 10).ToArgb());

				Point? moved = null;
				panel.MouseMoveClient += (s, e) => moved = e.Location;
				// OnMouseMove is protected on Control. The panel must report the move as
				// MouseMoveClient with the client area's coordinates.
				typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(panel.ClientArea, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 5, 6, 0) });
				Assert.Equal(new Point(5, 6), moved);
			}
		}
	}
}
