using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinScrollBar;
using Xunit;

namespace Win.Tests
{
	public class ProgressScrollBarTests
	{
		/// <summary>
		/// Exposes the protected mouse handlers so a test can press at a point without real input;
		/// down and up are raised together as one click.
		/// </summary>
		class TestScrollBar : UltraScrollBar
		{
			public void Press(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
			}
		}

		/// <summary>
		/// Renders the control through DrawToBitmap at its current size; the caller owns the bitmap
		/// and must dispose it.
		/// </summary>
		static Bitmap Shot(Control control)
		{
			var bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		// The first column from the left whose pixel in the row differs from the back color.
		static int FirstColumnNot(Bitmap bitmap, int y, int from, Color color)
		{
			for (int x = from; x < bitmap.Width; x++)
				if (bitmap.GetPixel(x, y).ToArgb() != color.ToArgb())
					return x;
			// -1 means every column from `from` to the right edge matches the color.
			return -1;
		}

		[Fact]
		public void ProgressBarFillsToItsValueAndShowsThePercentForFormatted()
		{
			using (var form = new Form())
			{
				// At Value 25, x 10 lies in the filled quarter and x 150 lies past it, so only the
				// first pixel is expected to be FillColor.
				var bar = new UltraProgressBar { Size = new Size(204, 24), Text = "[Formatted]", FillColor = Color.Blue };
				form.Controls.Add(bar);
				// The form is shown so the bar has a handle before it is drawn to a bitmap.
				form.Show();
				bar.Value = 25;
				Assert.Equal("25%", bar.DisplayText);
				using (Bitmap shot = Shot(bar))
				{
					Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(10, 4).ToArgb());
					Assert.NotEqual(Color.Blue.ToArgb(), shot.GetPixel(150, 4).ToArgb());
				}
				Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = 101);
			}
		}

		[Fact]
		public void ScrollBarArrowsMoveTheValueBySmallChangeAndTheThumbFollows()
		{
			using (var form = new Form())
			{
				// Maximum 109 with LargeChange 10 makes 100 the highest value the arrows reach
				// (109 - 10 + 1), as checked further down.
				var bar = new TestScrollBar { Size = new Size(200, 17), Maximum = 109, SmallChange = 3, LargeChange = 10 };
				form.Controls.Add(bar);
				form.Show();
				var scrolls = new List<ScrollEventType>();
				bar.Scroll += (s, e) => scrolls.Add(e.Type);

				int thumbBefore;
				using (Bitmap shot = Shot(bar))
					thumbBefore = FirstColumnNot(shot, 8, 20, shot.GetPixel(19, 8));

				bar.Press(195, 8);              // the right arrow
				bar.Press(195, 8);
				// Two SmallChange steps of 3 from 0 give 6.
				Assert.Equal(6, bar.Value);
				bar.Press(4, 8);                // the left arrow
				Assert.Equal(3, bar.Value);
				bar.Press(150, 8);              // the track after the thumb
				// A press on the track past the thumb adds LargeChange: 3 + 10 = 13.
				Assert.Equal(13, bar.Value);
				Assert.Equal(new[] { "SmallIncrement", "SmallIncrement", "SmallDecrement", "LargeIncrement" }, scrolls.Select(t => t.ToString()));

				// Forty steps of 3 would pass 100 by far, so this proves the value stops at the
				// last full page.
				for (int i = 0; i < 40; i++)
					bar.Press(195, 8);
				Assert.Equal(100, bar.Value);   // the last value a whole page still fits

				using (Bitmap shot = Shot(bar))
					Assert.True(FirstColumnNot(shot, 8, 20, shot.GetPixel(19, 8)) > thumbBefore + 100);
			}
		}

		[Fact]
		public void ProgressBarDesignerInADesignSurfaceOffersTheAboutAndPropertyPageVerbsAndSetsTheText()
		{
			using (var surface = new DesignSurface(typeof(Form)))
			{
				var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				var bar = (UltraProgressBar)host.CreateComponent(typeof(UltraProgressBar), "progress1");
				var designer = host.GetDesigner(bar) as UltraProgressBarDesigner;
				Assert.NotNull(designer);

				string[] verbs = designer.Verbs.Cast<DesignerVerb>().Select(v => v.Text).ToArray();
				Assert.Contains("About", verbs);
				Assert.Contains("Custom Property Pages...", verbs);
				Assert.Equal(verbs.Length, designer.Verbs.Count);   // read again: no verb added twice

#pragma warning disable 618
				designer.OnSetComponentDefaults();
#pragma warning restore 618
				Assert.Equal("[Formatted]", bar.Text);

				// The property page verb's dialog edits the control in a property grid.
				using (var dialog = new Infragistics.Shared.UltraPropertyPageDialog(bar))
				{
					dialog.Show();
					var grid = dialog.Page.Controls.Find("propertyGridObject", true).OfType<PropertyGrid>().Single();
					Assert.Same(bar, grid.SelectedObject);
					dialog.Close();
				}
			}
		}
	}
}
