using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinRadialMenu;
using Xunit;

namespace Win.Tests
{
	public class RadialMenuTests
	{
		// The menu's window is the menu's own; its protected mouse handlers are called as the
		// window's messages would call them.
		static void Raise(Form form, string handler, EventArgs e)
		{
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : typeof(EventArgs) }, null).Invoke(form, new object[] { e });
		}

		static void Click(Form form, Point point)
		{
			var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
			Raise(form, "OnMouseMove", e);
			Raise(form, "OnMouseDown", e);
			Raise(form, "OnMouseUp", e);
			Raise(form, "OnClick", e);
		}

		// The point at the angle (degrees clockwise from the top) halfway across the ring of a 200 wide menu.
		static Point RingPoint(double degrees)
		{
			double r = 65, rad = degrees * Math.PI / 180;
			return new Point(100 + (int)Math.Round(Math.Sin(rad) * r), 100 - (int)Math.Round(Math.Cos(rad) * r));
		}

		static Color Pixel(Form form, Point point)
		{
			using (var bitmap = new Bitmap(form.Width, form.Height))
			{
				form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));
				return bitmap.GetPixel(point.X, point.Y);
			}
		}

		[Fact]
		public void MenuOpensAroundThePointShowsItsToolsRaisesToolClickAndANumericToolsArcSetsItsValue()
		{
			using (var host = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(500, 500) })
			using (var menu = new UltraRadialMenu())
			{
				var size = new RadialMenuNumericTool("Size") { MinValue = 0, MaxValue = 100 };
				menu.Tools.Add(new RadialMenuTool("Cut"));
				menu.Tools.Add(new RadialMenuTool("Copy"));
				menu.Tools.Add(size);
				string clicked = null;
				menu.ToolClick += (s, e) => clicked = e.Tool.Key;
				host.Show();

				menu.Show(host, new Point(300, 250));
				Form form = menu.Form;
				Assert.True(menu.IsOpen);
				Assert.Equal(new Rectangle(200, 150, 200, 200), form.Bounds);

				// Three wedges of 120 degrees from the top, clockwise: Cut, Copy, Size.
				Assert.Same(menu.Tools["Copy"], menu.Form.MainElement.ElementFromPoint(RingPoint(180)).GetContext(typeof(RadialMenuTool)));
				Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, RingPoint(150).X, RingPoint(150).Y, 0));
				Assert.Equal(Color.FromArgb(214, 232, 250).ToArgb(), Pixel(form, RingPoint(145)).ToArgb());   // the wedge under the mouse is lit
				Assert.Equal(Color.White.ToArgb(), Pixel(form, RingPoint(30)).ToArgb());

				Click(form, RingPoint(180));
				Assert.Equal("Copy", clicked);
				Assert.False(menu.IsOpen);     // a plain tool closes the menu

				menu.Show(host, new Point(300, 250));
				form = menu.Form;
				Click(form, RingPoint(300));
				Assert.Equal("Size", clicked);
				Assert.Same(size, menu.OpenNumericTool);

				// The arc: a full turn from the top stands for 0 to 100.
				Click(form, RingPoint(90));
				Assert.Equal(25, size.Value);
				var p = RingPoint(180);
				Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, RingPoint(90).X, RingPoint(90).Y, 0));
				Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
				Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				Assert.Equal(50, size.Value);
				Assert.Equal(Color.FromArgb(30, 120, 215).ToArgb(), Pixel(form, RingPoint(120)).ToArgb());
				Assert.Equal(Color.FromArgb(225, 225, 225).ToArgb(), Pixel(form, RingPoint(240)).ToArgb());
				var value = (NumericToolValueUIElement)menu.Form.MainElement.GetDescendant(typeof(NumericToolValueUIElement));
				Assert.Equal("50", value.Text);

				// The centre goes back to the tools, then closes the menu.
				Click(form, new Point(100, 100));
				Assert.Null(menu.OpenNumericTool);
				Assert.True(menu.IsOpen);
				Click(form, new Point(100, 100));
				Assert.False(menu.IsOpen);
			}
		}
	}
}
