using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Win.Tests
{
	public class MiscDropDownButtonTests
	{
		/// <summary>
		/// Exposes the protected mouse handlers so clicks can be sent at chosen points.
		/// </summary>
		class TestDropDownButton : UltraDropDownButton
		{
			public void ClickAt(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		[Fact]
		public void DropDownButtonShowsItsPopupControlBelowItFromTheArrowAndClicksBesideIt()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			using (var popup = new UltraPopupControlContainer())
			{
				var content = new Panel { Size = new Size(120, 80), BackColor = Color.Yellow };
				popup.PopupControl = content;
				var button = new TestDropDownButton { Bounds = new Rectangle(20, 20, 100, 24), Text = "Options", PopupItem = popup };
				int clicks = 0;
				button.Click += (s, e) => clicks++;
				form.Controls.Add(button);
				form.Show();
				Application.DoEvents();

				button.ClickAt(30, 10);            // beside the arrow: an ordinary click
				Assert.Equal(1, clicks);
				Assert.False(popup.IsDisplayed);

				// At x 94 of the 100-pixel button, the click lands on the arrow at its right end.
				// Opening the popup raises no Click.
				button.ClickAt(94, 10);            // on the arrow
				Application.DoEvents();
				Assert.True(popup.IsDisplayed);
				Assert.True(button.IsDroppedDown);
				// In screen coordinates, the popup's top lies 0 to 3 pixels below the button's
				// bottom edge.
				Assert.InRange(content.PointToScreen(Point.Empty).Y - button.PointToScreen(new Point(0, button.Height)).Y, 0, 3);
				Assert.Equal(1, clicks);

				button.ClickAt(94, 10);            // again: closes it
				Application.DoEvents();
				Assert.False(popup.IsDisplayed);

				// With this style, the whole button opens the popup and a click anywhere raises no
				// Click.
				button.Style = SplitButtonDisplayStyle.DropDownButtonOnly;
				button.ClickAt(30, 10);
				Application.DoEvents();
				Assert.True(popup.IsDisplayed);
				Assert.Equal(1, clicks);
				popup.Close();
			}
		}
	}
}
