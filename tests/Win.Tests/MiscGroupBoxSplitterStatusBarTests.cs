using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace Win.Tests
{
	public class MiscGroupBoxSplitterStatusBarTests
	{
		/// <summary>
		/// Down, one move and up in the splitter's own coordinates, so the drag distance is toX
		/// minus fromX.
		/// </summary>
		class TestSplitter : UltraSplitter
		{
			public void Drag(int fromX, int toX, int y)
			{
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, fromX, y, 0));
				this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, toX, y, 0));
				this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, toX, y, 0));
			}
		}

		/// <summary>
		/// Exposes the protected mouse handlers so the header can be clicked at chosen points.
		/// </summary>
		class TestGroupBox : UltraExpandableGroupBox
		{
			public void ClickAt(int x, int y)
			{
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
				this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			}
		}

		[Fact]
		public void ClickingTheHeaderIndicatorCollapsesTheGroupBoxToItsHeaderAndExpandsItBack()
		{
			using (var form = new Form { ClientSize = new Size(300, 300) })
			using (var box = new TestGroupBox { Text = "Group", Bounds = new Rectangle(10, 10, 200, 150) })
			{
				var panel = new UltraExpandableGroupBoxPanel();
				var button = new Button { Text = "x" };
				panel.Controls.Add(button);
				box.Controls.Add(panel);
				form.Controls.Add(box);
				form.Show();
				var states = new System.Collections.Generic.List<bool>();
				box.ExpandedStateChanged += (s, e) => states.Add(box.Expanded);

				box.ClickAt(10, 8);                 // the header text: nothing
				Assert.True(box.Expanded);

				// At x 188 of the 200-pixel box, the click hits the expansion indicator at the
				// header's right end.
				box.ClickAt(188, 8);
				Assert.False(box.Expanded);
				// Collapsed, the box keeps little more than its header, and its panel is hidden.
				Assert.True(box.Height < 30);
				Assert.False(panel.Visible);

				box.ClickAt(188, 8);
				Assert.True(box.Expanded);
				// Expanding restores the 150-pixel height from before the collapse.
				Assert.Equal(150, box.Height);
				Assert.True(button.Visible);
				// One event per change, read after Expanded was updated. The click on the header
				// text raised none.
				Assert.Equal(new[] { false, true }, states.ToArray());
			}
		}

		[Fact]
		public void GroupBoxDrawsItsBorderBrokenAroundTheCaption()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			using (var box = new UltraGroupBox { Text = "Caption", Bounds = new Rectangle(10, 10, 200, 100), BackColor = Color.White })
			{
				form.Controls.Add(box);
				form.Show();
				// The top line runs through the middle of a header one font height plus 4 tall. A
				// 13-pixel font gives (13 + 4) / 2 = 8.
				int lineY = (box.Font.Height + 4) / 2;
				using (var bitmap = new Bitmap(box.Width, box.Height))
				{
					box.DrawToBitmap(bitmap, new Rectangle(Point.Empty, box.Size));
					int dark = SystemColors.ControlDark.ToArgb();
					Assert.Equal(dark, bitmap.GetPixel(3, lineY).ToArgb());        // the top line before the caption
					Assert.Equal(dark, bitmap.GetPixel(150, lineY).ToArgb());      // and after it
					Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(7, lineY).ToArgb());   // broken under the caption
					// Left, right and bottom edges of the 200 by 100 box are at x 0, x 199 and y
					// 99.
					Assert.Equal(dark, bitmap.GetPixel(0, 60).ToArgb());
					Assert.Equal(dark, bitmap.GetPixel(199, 60).ToArgb());
					Assert.Equal(dark, bitmap.GetPixel(100, 99).ToArgb());
				}
			}
		}

		[Fact]
		public void DraggingTheSplitterResizesItsNeighbourWithinTheRoomLeft()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var fill = new Panel { Dock = DockStyle.Fill };
				var splitter = new TestSplitter { Dock = DockStyle.Left, Size = new Size(6, 200) };
				var left = new Panel { Dock = DockStyle.Left, Width = 100 };
				form.Controls.Add(fill);
				form.Controls.Add(splitter);
				form.Controls.Add(left);
				form.Show();
				// Left docks first, so the splitter starts at its 100-pixel width.
				Assert.Equal(100, splitter.Left);

				// A 40-pixel drag widens left from 100 to 140, and fill starts after the 6-pixel
				// splitter, at 146.
				splitter.Drag(3, 43, 50);
				Assert.Equal(140, left.Width);
				Assert.Equal(146, fill.Left);

				splitter.Drag(3, 1000, 50);     // no further than the fill's room
				// 400 less the 6-pixel splitter gives 394, leaving fill no width.
				Assert.Equal(394, left.Width);
			}
		}

		class TestStatusBar : UltraStatusBar
		{
			/// <summary>
			/// Verifies the elements first, then returns the rect of the element for that panel.
			/// </summary>
			public Rectangle PanelRect(UltraStatusPanel panel)
			{
				this.ControlUIElement.VerifyChildElements(true);
				return this.ControlUIElement.GetDescendant(typeof(StatusPanelUIElement), panel).Rect;
			}
		}

		[Fact]
		public void StatusBarShowsTextDateAndProgressPanelsSizedByTheirSizingModes()
		{
			using (var form = new Form { ClientSize = new Size(400, 100) })
			using (var bar = new TestStatusBar { SizeGripVisible = DefaultableBoolean.False })
			{
				var text = new UltraStatusPanel { Text = "Ready", SizingMode = PanelSizingMode.Automatic };
				var date = new UltraStatusPanel { Style = PanelStyle.Date, Width = 80 };
				var progress = new UltraStatusPanel { Style = PanelStyle.Progress, SizingMode = PanelSizingMode.Spring };
				var time = new UltraStatusPanel { Style = PanelStyle.Time, Width = 60 };
				progress.ProgressBarInfo.Value = 50;
				bar.Panels.AddRange(new[] { text, date, progress, time });
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				Rectangle textRect = bar.PanelRect(text);
				// An automatic panel is its measured text plus 8 pixels.
				Assert.Equal(TextRenderer.MeasureText("Ready", bar.Font).Width + 8, textRect.Width);
				Assert.Equal(80, bar.PanelRect(date).Width);
				Assert.Equal(60, bar.PanelRect(time).Width);
				Rectangle progressRect = bar.PanelRect(progress);
				// The spring panel takes what is left of the 398 pixels inside the bar's border,
				// after the fixed panels and a 2-pixel gap between each of the four panels. With a
				// 40-pixel "Ready" that is 398 - 40 - 80 - 60 - 6 = 212.
				Assert.Equal(398 - textRect.Width - 80 - 60 - 3 * 2, progressRect.Width);
				// The last panel ends one pixel inside the 400-pixel bar.
				Assert.Equal(399, bar.PanelRect(time).Right);
				Assert.Equal(DateTime.Now.ToShortDateString(), date.DisplayText);

				using (var bitmap = new Bitmap(bar.Width, bar.Height))
				{
					bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bar.Size));
					int y = progressRect.Top + progressRect.Height / 2;
					// Value 50 fills the left of the bar with Highlight and leaves its right end
					// unfilled.
					Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(progressRect.Left + 4, y).ToArgb());
					Assert.NotEqual(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(progressRect.Right - 4, y).ToArgb());
				}

				form.ClientSize = new Size(500, 100);
				// The 100 extra pixels of width go wholly to the spring panel.
				Assert.Equal(progressRect.Width + 100, bar.PanelRect(progress).Width);
			}
		}

		[Fact]
		public void MarqueePanelMovesItsTextAcrossThePanelEveryDelay()
		{
			using (var form = new Form { ClientSize = new Size(300, 100) })
			using (var bar = new UltraStatusBar { SizeGripVisible = DefaultableBoolean.False })
			{
				var marquee = new UltraStatusPanel { Style = PanelStyle.Marquee, Text = "News", Width = 200 };
				marquee.MarqueeInfo.Delay = 40;
				bar.Panels.Add(marquee);
				form.Controls.Add(bar);
				form.Show();

				var watch = System.Diagnostics.Stopwatch.StartNew();
				while (watch.ElapsedMilliseconds < 400)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
				// About one step of 4 pixels per 40 ms, never more.
				Assert.InRange(marquee.MarqueeOffset, 8, 4 * 400 / 40 + 4);
			}
		}
	}
}
