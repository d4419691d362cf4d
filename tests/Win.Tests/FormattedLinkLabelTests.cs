using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

namespace Win.Tests
{
	public class FormattedLinkLabelTests
	{
		static bool Shows(Control control, Color color)
		{
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
						if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
							return true;
				return false;
			}
		}

		[Fact]
		public void TheTextShowsInTheAppearanceAndItsLinkInTheLinkOrHotTrackAppearance()
		{
			using (var form = new Form())
			using (var label = new UltraFormattedLinkLabel { Text = "Log <a href=\"http://127.0.0.1/\">file</a>", Location = new Point(0, 0), Size = new Size(200, 40), Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold) })
			{
				label.Appearance.ForeColor = Color.Red;
				label.LinkAppearance.ForeColor = Color.Blue;
				label.HotTrackLinkAppearance.ForeColor = Color.Lime;
				form.Controls.Add(label);
				form.Show();
				Application.DoEvents();

				Assert.True(Shows(label, Color.Red));
				Assert.True(Shows(label, Color.Blue));
				Assert.False(Shows(label, Color.Lime));

				// The mouse over the link (right of the plain word) hot-tracks it.
				int linkX = TextRenderer.MeasureText("Log ", label.Font).Width + 8;
				typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(label, new object[] { new MouseEventArgs(MouseButtons.None, 0, linkX, 10, 0) });
				Assert.True(Shows(label, Color.Lime));
				Assert.False(Shows(label, Color.Blue));
			}
		}

		static string Reparse(string markup)
		{
			Exception error;
			var value = ParsedFormattedTextValue.Parse(markup, ParsedFormattedTextValue.ValueType.FormattedText, out error);
			Assert.Null(error);
			return value.ToString();
		}

		[Fact]
		public void TextWithALessThanSignOrASpaceIsWrittenWithEachEntityOnce()
		{
			string markup = Reparse("a &lt; b&amp;c");
			Assert.Equal("a&nbsp;&lt;&nbsp;b&amp;c", markup);
			Assert.Equal(markup, Reparse(markup));
		}

		[Fact]
		public void ASpanStyleWithSeveralPropertiesAndAFontNameWithSpacesIsWrittenSoItReadsBack()
		{
			string markup = Reparse("<span style=\"font-family:Times New Roman;font-style:italic\">x</span>");
			Assert.Equal("<span style=\"font-family:Times New Roman;font-style:italic\">x</span>", markup);
			Assert.Equal(markup, Reparse(markup));
		}
	}
}
