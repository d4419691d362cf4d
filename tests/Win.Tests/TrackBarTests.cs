using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class TrackBarTests
	{
		class TestTrackBar : UltraTrackBar
		{
			public Rectangle ThumbRect
			{
				get { return this.ControlUIElement.GetDescendant(typeof(TrackBarThumbUIElement)).Rect; }
			}

			public void Mouse(string what, int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				if (what == "down") this.OnMouseDown(e);
				else if (what == "move") this.OnMouseMove(e);
				else this.OnMouseUp(e);
			}

			public void Key(Keys key)
			{
				// A key reaches the bar only if the bar claims it as an input key.
				if (this.IsInputKey(key))
					this.OnKeyDown(new KeyEventArgs(key));
			}
		}

		[Fact]
		public void ThumbMovesByKeysTrackClicksAndDragStaysInRangeAndAValueOutsideTheRangeIsRefused()
		{
			using (var form = new Form())
			{
				// As the carousel canvas sets up its item slots.
				var track = new TestTrackBar { MinValue = 1, MaxValue = 20, Size = new Size(209, 29), Value = 7 };
				form.Controls.Add(track);
				form.Show();
				var values = new List<int>();
				track.ValueChanged += (s, e) => values.Add(track.Value);

				track.Key(Keys.Right);
				track.Key(Keys.PageDown);
				track.Key(Keys.End);
				track.Key(Keys.Right);                        // no further than MaxValue
				// Worked numbers: 7 + 1 = 8, 8 + 5 = 13, End gives 20. The last Right changes
				// nothing and raises nothing.
				Assert.Equal(new[] { 8, 13, 20 }, values);

				// The thumb stands at the end; a click on the track before it goes back by LargeChange.
				Rectangle thumb = track.ThumbRect;
				Assert.True(thumb.Right > 200);
				track.Mouse("down", 20, 14);
				track.Mouse("up", 20, 14);
				// 20 - 5 = 15.
				Assert.Equal(15, track.Value);
				Assert.True(track.ThumbRect.X < thumb.X);

				// Dragged far past the start, the thumb stops at MinValue.
				thumb = track.ThumbRect;
				int y = thumb.Y + thumb.Height / 2;
				track.Mouse("down", thumb.X + thumb.Width / 2, y);
				// A 40-pixel move left leaves the value strictly between the bounds. The later
				// move far past the start clamps it to 1.
				track.Mouse("move", thumb.X + thumb.Width / 2 - 40, y);
				int dragged = track.Value;
				track.Mouse("move", -300, y);
				track.Mouse("up", -300, y);
				Assert.True(dragged < 15 && dragged > 1);
				Assert.Equal(1, track.Value);

				// The value is refused before it is stored, so it stays 1.
				Assert.Throws<ArgumentOutOfRangeException>(() => track.Value = 21);
				Assert.Equal(1, track.Value);
			}
		}
	}
}
