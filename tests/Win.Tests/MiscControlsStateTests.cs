using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace Win.Tests
{
	public class MiscControlsStateTests
	{
		/// <summary>
		/// Verifies the child elements before searching, so rects read after a change reflect it.
		/// The context picks out one panel's element among several of the same type.
		/// </summary>
		static UIElement Element(Control control, Type type, object context = null)
		{
			UIElement root = ((IUltraControlElement)control).MainUIElement;
			root.VerifyChildElements(true);
			return root.GetDescendant(type, context);
		}

		[Fact]
		public void SplitterCollapsedAndExpandedAgainGivesTheNeighbourBackAtItsSize()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var fill = new Panel { Dock = DockStyle.Fill };
				var splitter = new UltraSplitter { Dock = DockStyle.Left, Size = new Size(6, 200) };
				var left = new Panel { Dock = DockStyle.Left, Width = 120 };
				// Controls added last dock first: left takes the edge, the splitter sits beside it
				// and fill gets the rest.
				form.Controls.Add(fill);
				form.Controls.Add(splitter);
				form.Controls.Add(left);
				form.Show();
				Application.DoEvents();

				splitter.Collapsed = true;
				Application.DoEvents();
				Assert.False(left.Visible);
				// Collapsed, the splitter moves to the edge that the hidden neighbour left.
				Assert.Equal(0, splitter.Left);

				splitter.Collapsed = false;
				Application.DoEvents();
				Assert.False(splitter.Collapsed);
				Assert.True(left.Visible);
				// The width is restored, so the splitter is back at 120 and fill starts after its
				// 6 pixels, at 126.
				Assert.Equal(120, left.Width);
				Assert.Equal(120, splitter.Left);
				Assert.Equal(126, fill.Left);
			}
		}

		[Fact]
		public void GroupBoxMeasuresItsHeaderAgainWhenTheTextOrTheIndicatorChanges()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			using (var box = new UltraExpandableGroupBox { Text = "Ship", Bounds = new Rectangle(10, 10, 360, 150) })
			{
				form.Controls.Add(box);
				form.Show();
				Application.DoEvents();
				var header = (GroupBoxHeaderUIElement)Element(box, typeof(GroupBoxHeaderUIElement));
				Assert.NotNull(header.ExpansionElem);

				box.Text = "Shipping address and delivery";
				Application.DoEvents();
				header = (GroupBoxHeaderUIElement)Element(box, typeof(GroupBoxHeaderUIElement));
				// The caption is its measured text plus 6 pixels, recomputed for the longer text.
				Assert.Equal(TextRenderer.MeasureText(box.Text, box.Font).Width + 6, header.CaptionElem.Rect.Width);

				box.ExpansionIndicator = GroupBoxExpansionIndicator.None;
				Application.DoEvents();
				header = (GroupBoxHeaderUIElement)Element(box, typeof(GroupBoxHeaderUIElement));
				Assert.Null(header.ExpansionElem);
			}
		}

		// The darkest pixel inside the panel's borders, by its red, green and blue summed.
		static int Darkest(Bitmap bitmap, Rectangle rect)
		{
			// An empty rect leaves int.MaxValue, which no real pixel sum can reach.
			int darkest = int.MaxValue;
			for (int x = rect.Left; x < rect.Right; x++)
				for (int y = rect.Top; y < rect.Bottom; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					darkest = Math.Min(darkest, c.R + c.G + c.B);
				}
			return darkest;
		}

		[Fact]
		public void KeyStatePanelIsDrawnDisabledWhileItsKeyIsOff()
		{
			// Mono's WinForms tells every lock key as off.
			Assert.False(Control.IsKeyLocked(Keys.CapsLock));
			using (var form = new Form { ClientSize = new Size(300, 100) })
			using (var bar = new UltraStatusBar { SizeGripVisible = DefaultableBoolean.False, BackColor = Color.White })
			{
				var caps = new UltraStatusPanel { Style = PanelStyle.KeyState, Width = 80 };
				var text = new UltraStatusPanel { Text = "CAPS", Width = 80 };
				bar.Panels.AddRange(new[] { caps, text });
				form.Controls.Add(bar);
				form.Show();
				Application.DoEvents();

				// Shrinking by 2 pixels on every side keeps border pixels out of the darkest-pixel
				// search.
				Rectangle capsRect = Rectangle.Inflate(Element(bar, typeof(StatusPanelUIElement), caps).RectInsideBorders, -2, -2);
				Rectangle textRect = Rectangle.Inflate(Element(bar, typeof(StatusPanelUIElement), text).RectInsideBorders, -2, -2);
				using (var bitmap = new Bitmap(bar.Width, bar.Height))
				{
					bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bar.Size));
					Color gray = SystemColors.GrayText;
					// The ordinary panel's "CAPS" ink is well below a sum of 150. The key-state
					// panel's darkest pixel must stay within 30 of GrayText's sum, so it is drawn
					// in the disabled colour.
					Assert.True(Darkest(bitmap, textRect) < 150);
					Assert.InRange(Darkest(bitmap, capsRect), gray.R + gray.G + gray.B - 30, gray.R + gray.G + gray.B + 30);
				}
			}
		}

		[Fact]
		public void CursorPositionPanelFollowsTheCaretWhileTyping()
		{
			using (var form = new Form { ClientSize = new Size(400, 200) })
			{
				var box = new RichTextBox { Dock = DockStyle.Fill };
				var bar = new UltraStatusBar { Dock = DockStyle.Top, SizeGripVisible = DefaultableBoolean.False };
				var target = new UltraStatusPanel { Text = "Formula", SizingMode = PanelSizingMode.Spring };
				var position = new UltraStatusPanel { Control = box, Style = PanelStyle.CursorPosition, SizingMode = PanelSizingMode.Automatic };
				bar.Panels.AddRange(new[] { target, position });
				form.Controls.Add(box);
				form.Controls.Add(bar);
				form.Show();
				RealInput.Pump(200);
				// A cursor-position panel with automatic sizing is its measured text plus 8
				// pixels.
				Func<string, int> width = s => TextRenderer.MeasureText(s, bar.Font).Width + 8;
				Assert.Equal(width("Ln 1, Col 1"), Element(bar, typeof(StatusPanelUIElement), position).Rect.Width);

				RealInput.Click(box, new Point(20, 20));
				foreach (char c in "abcdefghijkl")
					RealInput.Keys(c.ToString());
				RealInput.Pump(200);
				// Twelve characters on the first line put the caret at column 13, counting from 1.
				Assert.Equal("Ln 1, Col 13", position.DisplayText);
				Assert.Equal(width("Ln 1, Col 13"), Element(bar, typeof(StatusPanelUIElement), position).Rect.Width);

				RealInput.Keys("Return");
				RealInput.Keys("x");
				RealInput.Pump(200);
				Assert.Equal(width("Ln 2, Col 2"), Element(bar, typeof(StatusPanelUIElement), position).Rect.Width);
			}
		}
	}
}
