using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Win.Tests
{
	public class ThemeDrawingTests
	{
		class TabHost : UltraControlBase
		{
			TabRoot root;
			public bool? Themed;
			public TabHost() { this.Size = new Size(80, 30); }
			/// <summary>
			/// Created once per host on first use and given to the base as its UI element.
			/// </summary>
			public TabRoot Root { get { return this.root ?? (this.root = new TabRoot(this)); } }
			protected override ControlUIElementBase ControlUIElement { get { return this.Root; } }
		}

		// A tab drawn with the theme's TAB item where there is one, else in its own back color.
		class TabRoot : ControlUIElementBase
		{
			/// <summary>
			/// One ThemedTab is shared by every TabRoot.
			/// </summary>
			static readonly ThemedTab tab = new ThemedTab();

			public TabRoot(TabHost host) : base(host, host) { }

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				appearance.BackColor = Color.Red;
				// Clearing the flag marks the back color as supplied, so the unthemed path draws
				// red.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			protected override void DrawBackColor(ref UIElementDrawParams drawParams)
			{
				// DrawTabItem returns whether the theme drew. The result is kept for the test, and
				// the element's own back color is drawn only when it did not.
				bool themed = tab.DrawTabItem(false, false, false, true, UIElementButtonState.Normal, ref drawParams, this.Rect, this.Rect, TabLocation.Top);
				((TabHost)this.Control).Themed = themed;
				if (!themed)
					base.DrawBackColor(ref drawParams);
			}
		}

		[Fact]
		public void WithoutThemesTheThemedTabDrawsNothingSoTheElementTakesItsOwnPathAndThemeColorsAreTheSystemColors()
		{
			using (var form = new Form())
			{
				var host = new TabHost();
				form.Controls.Add(host);
				form.Show();
				using (var bitmap = new Bitmap(host.Width, host.Height))
				{
					host.DrawToBitmap(bitmap, new Rectangle(Point.Empty, host.Size));
					Assert.Equal(false, host.Themed);
					// The centre of the 80 by 30 host.
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(40, 15).ToArgb());
				}

				Assert.Equal(SystemColors.Highlight, new ThemedPage().GetThemeSystemColor(SystemColor.Highlight));
				// A value outside the SystemColor values is refused rather than mapped to a color.
				Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => new ThemedPage().GetThemeSystemColor((SystemColor)25));
			}
		}
	}
}
