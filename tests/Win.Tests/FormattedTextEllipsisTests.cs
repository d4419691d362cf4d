using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

namespace Win.Tests
{
	public class FormattedTextEllipsisTests
	{
		/// <summary>
		/// Every element below the given one, depth first, each parent before its children. The
		/// element itself is excluded.
		/// </summary>
		static IEnumerable<UIElement> Descendants(UIElement element)
		{
			foreach (UIElement child in element.ChildElements)
			{
				yield return child;
				foreach (UIElement d in Descendants(child))
					yield return d;
			}
		}

		[Fact]
		public void FormattedTextTooLongForTheLabelEndsInAnEllipsis()
		{
			using (var form = new Form { ClientSize = new Size(300, 100) })
			using (var label = new UltraFormattedLinkLabel { Size = new Size(120, 18) })
			{
				label.Text = "Read <a href=\"http://example.org\">the documentation</a> before you upgrade the project";
				label.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				form.Controls.Add(label);
				form.Show();
				Application.DoEvents();
				UIElement main = ((IUltraControlElement)label).MainUIElement;
				// Forces the elements to be built before they are read.
				main.VerifyChildElements(true);

				var all = Descendants(main).ToList();
				EllipsisUIElement ellipsis = all.OfType<EllipsisUIElement>().Single();
				Assert.True(ellipsis.Rect.Right <= main.RectInsideBorders.Right, "the ellipsis ends at " + ellipsis.Rect.Right);
				// Only the first line is shown; the section the ellipsis follows shows part of its text.
				var sections = all.OfType<TextSectionUIElement>().ToList();
				// Each section must either fit within the label's 18-pixel height or share the
				// first section's top.
				Assert.All(sections, s => Assert.True(s.Rect.Bottom <= 18 || s.Rect.Top == sections[0].Rect.Top));
				// Either the section carries trimming info or its right edge meets the ellipsis.
				Assert.Contains(sections, s => s.textTrimmingInfo != null || s.Rect.Right == ellipsis.Rect.Left);

				// Drawn: the ellipsis is painted (dark pixels inside its rectangle).
				using (var bmp = new Bitmap(label.Width, label.Height))
				{
					label.DrawToBitmap(bmp, new Rectangle(0, 0, label.Width, label.Height));
					bool dark = false;
					// Only the ellipsis rectangle is scanned. Any pixel with brightness below 0.5
					// counts as drawn.
					for (int x = ellipsis.Rect.Left; x < ellipsis.Rect.Right; x++)
						for (int y = ellipsis.Rect.Top; y < ellipsis.Rect.Bottom; y++)
							dark |= bmp.GetPixel(x, y).GetBrightness() < 0.5f;
					Assert.True(dark, "no ellipsis drawn");
				}
			}
		}

		[Fact]
		public void WithoutAnEllipsisTrimmingNoEllipsisShowsAndAWordWiderThanTheLabelIsCutByCharacters()
		{
			using (var form = new Form { ClientSize = new Size(300, 100) })
			using (var label = new UltraFormattedLinkLabel { Size = new Size(90, 18) })
			{
				label.Text = "Averyveryverylongword and more";
				form.Controls.Add(label);
				form.Show();
				Application.DoEvents();
				UIElement main = ((IUltraControlElement)label).MainUIElement;
				main.VerifyChildElements(true);
				Assert.Empty(Descendants(main).OfType<EllipsisUIElement>());

				// A single word wider than the label: cut by characters, it still ends in an ellipsis inside the label.
				label.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				// The elements are verified again after the trimming change, before they are read.
				main.VerifyChildElements(true);
				EllipsisUIElement ellipsis = Descendants(main).OfType<EllipsisUIElement>().Single();
				TextSectionUIElement word = Descendants(main).OfType<TextSectionUIElement>().First();
				// The word is cut inside itself, keeping at least one character: the position must
				// lie in 1..21 ("Averyveryverylongword " is 22 characters long).
				Assert.InRange(word.textTrimmingInfo.ellipsisCharPos, 1, "Averyveryverylongword ".Length - 1);
				Assert.True(ellipsis.Rect.Right <= main.RectInsideBorders.Right);
			}
		}
	}
}
