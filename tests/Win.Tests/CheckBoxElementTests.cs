using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	public class CheckBoxElementTests
	{
		class CheckHost : UltraControlBase
		{
			HostElement root;
			public CheckBoxWithImageUIElement Check;

			public CheckHost() { this.Size = new Size(200, 24); }

			/// <summary>
			/// Created on first use; the same element is returned after that.
			/// </summary>
			public HostElement Root { get { return this.root ?? (this.root = new HostElement(this)); } }

			protected override ControlUIElementBase ControlUIElement { get { return this.Root; } }

			public void ClickAt(int x, int y)
			{
				var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
				this.OnMouseDown(e);
				this.OnMouseUp(e);
				this.OnClick(e);
			}
		}

		class HostElement : ControlUIElementBase
		{
			public HostElement(CheckHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				CheckHost host = (CheckHost)this.Control;
				// Clearing first keeps repeated positioning from adding the check twice.
				this.ChildElements.Clear();
				host.Check.Rect = this.RectInsideBorders;
				this.ChildElements.Add(host.Check);
			}
		}

		[Fact]
		public void CheckBoxWithImagePutsTheImageBeforeTheTextAndAClickTogglesIt()
		{
			using (var form = new Form())
			using (var image = new Bitmap(16, 16))
			{
				var host = new CheckHost();
				host.Check = new CheckBoxWithImageUIElement(host.Root) { Text = "Show group-by box", Image = image };
				form.Controls.Add(host);
				form.Show();
				host.Root.VerifyChildElements(true);

				// The glyph on the left, the image after it, then the text, cut by the image's width.
				Size check = host.Check.CheckSize;
				Rectangle imageRect = host.Check.ImageElement.Rect;
				UIElement text = host.Check.GetDescendant(typeof(TextUIElement));
				// The image starts 2 pixels after the glyph.
				Assert.Equal(check.Width + 2, imageRect.X);
				Assert.Equal(imageRect.Right, text.Rect.X);
				// With a 200-pixel host, the text keeps 200 - glyph - 2 - 16 for the 16-pixel
				// image.
				Assert.Equal(200 - check.Width - 2 - 16, text.Rect.Width);

				// The preferred width adds the glyph, 4 pixels and the image to the text.
				Size preferred = host.Check.GetPrefferedSize(host.Font);
				using (Graphics g = host.CreateGraphics())
					Assert.Equal((int)(DrawUtility.MeasureString(g, "Show group-by box", host.Font).Width + check.Width + 4) + 16, preferred.Width);

				// x 5 lands on the glyph and x 100 on the text; both toggle the check.
				host.ClickAt(5, 12);
				Assert.Equal(CheckState.Checked, host.Check.CheckState);
				host.ClickAt(100, 12);
				Assert.Equal(CheckState.Unchecked, host.Check.CheckState);
			}
		}

		[Fact]
		public void AnImageAboveTheTextLeavesTheTextBesideTheGlyph()
		{
			using (var form = new Form())
			using (var image = new Bitmap(16, 16))
			{
				var host = new CheckHost { Size = new Size(200, 40) };
				host.Check = new CheckBoxWithImageUIElement(host.Root) { Text = "Show group-by box", Image = image, ImageAlign = ContentAlignment.TopCenter };
				form.Controls.Add(host);
				form.Show();
				host.Root.VerifyChildElements(true);

				UIElement text = host.Check.GetDescendant(typeof(TextUIElement));
				// With the image above, the text starts 2 pixels after the glyph, just below the
				// image.
				Assert.Equal(host.Check.CheckSize.Width + 2, text.Rect.X);
				Assert.Equal(host.Check.ImageElement.Rect.Bottom, text.Rect.Y);
			}
		}
	}
}
