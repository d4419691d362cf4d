using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	// A shown, styled button and tree take a new style set, library or UseAppStyling: what the
	// screen shows right after (no other repaint asked for).
	public class AppStylingRedrawTests
	{
		/// <summary>
		/// Distinct, non-system colours, so a matching pixel can only come from the style under
		/// test.
		/// </summary>
		static readonly Color Red = Color.FromArgb(200, 30, 40);
		static readonly Color Blue = Color.FromArgb(20, 40, 210);
		static readonly Color Green = Color.FromArgb(0, 160, 0);
		static readonly Color Purple = Color.FromArgb(150, 0, 150);

		static ApplicationStyleLibrary Library(Color button, Color node, string styleSetName)
		{
			var library = new ApplicationStyleLibrary();
			StyleSet styleSet = library.AddStyleSet(styleSetName);
			styleSet.GetRole("Button", true).GetAppearance(RoleState.Normal).BackColor = button;
			styleSet.GetRole("TreeNode", true).GetAppearance(RoleState.Normal).ForeColor = node;
			return library;
		}

		/// <summary>
		/// Copies the real screen rather than redrawing into a bitmap, so it shows only what the
		/// control has already painted. Pumping first lets pending paint messages run.
		/// </summary>
		static Bitmap Shot(Control control)
		{
			RealInput.Pump(300);
			var shot = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(shot))
				g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, shot.Size);
			return shot;
		}

		static int ShownArgb(UltraButton button)
		{
			using (Bitmap shot = Shot(button))
				return shot.GetPixel(40, 15).ToArgb();
		}

		static int CountShown(UltraTree tree, Color color)
		{
			int count = 0;
			// The row of W characters gives the node text many glyph pixels in the ForeColor.
			using (Bitmap shot = Shot(tree))
				for (int x = 0; x < shot.Width; x++)
					for (int y = 0; y < shot.Height; y++)
						if (shot.GetPixel(x, y).ToArgb() == color.ToArgb())
							count++;
			return count;
		}

		[Fact]
		public void AShownButtonAndTreeRedrawAtOnceInTheirNewStyleSetLibraryOrWithoutAppStyling()
		{
			ApplicationStyleLibrary application = Library(Red, Green, "Red");
			application.DefaultStyleSetName = "Red";
			StyleSet blue = application.AddStyleSet("Blue");
			blue.GetRole("Button", true).GetAppearance(RoleState.Normal).BackColor = Blue;
			blue.GetRole("TreeNode", true).GetAppearance(RoleState.Normal).ForeColor = Purple;
			ApplicationStyleLibrary other = Library(Blue, Purple, "Default");
			other.DefaultStyleSetName = "Default";

			// A manual position at (10, 10) keeps the form on screen so CopyFromScreen can capture
			// it.
			using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(10, 10), Size = new Size(300, 250) })
			using (var button = new UltraButton { Size = new Size(80, 30), Text = "" })
			using (var tree = new UltraTree { Location = new Point(0, 40), Size = new Size(150, 80) })
			{
				tree.Nodes.Add("a", "WWWWWWWW");
				form.Controls.Add(button);
				form.Controls.Add(tree);
				try
				{
					StyleManager.Load(application);
					// "Other" is loaded under its own name, so the controls use it only when
					// StyleLibraryName names it.
					StyleManager.Load(other, "Other");
					form.Show();
					int ownBack = ShownArgb(button);
					Assert.Equal(Red.ToArgb(), ownBack);
					Assert.True(CountShown(tree, Green) > 5);

					button.StyleSetName = "Blue";
					tree.StyleSetName = "Blue";
					Assert.Equal(Blue.ToArgb(), ShownArgb(button));
					Assert.True(CountShown(tree, Purple) > 5);
					Assert.Equal(0, CountShown(tree, Green));

					// With no set named, the "Other" library's default set "Default" applies, and
					// it has the same blue and purple.
					button.StyleSetName = "";
					button.StyleLibraryName = "Other";
					tree.StyleSetName = "";
					tree.StyleLibraryName = "Other";
					Assert.Equal(Blue.ToArgb(), ShownArgb(button));
					Assert.True(CountShown(tree, Purple) > 5);

					// With no library named, the controls fall back to the application library's
					// default set "Red".
					button.StyleLibraryName = "";
					tree.StyleLibraryName = "";
					Assert.Equal(Red.ToArgb(), ShownArgb(button));
					Assert.True(CountShown(tree, Green) > 5);

					button.UseAppStyling = false;
					tree.UseAppStyling = false;
					// Without app styling the button draws its own back colour, which is not the
					// style's red.
					Assert.NotEqual(Red.ToArgb(), ShownArgb(button));
					Assert.Equal(0, CountShown(tree, Green));
				}
				finally
				{
					// Both libraries are reset even when an assertion fails, so later tests start
					// with no styles loaded.
					StyleManager.Reset("Other");
					StyleManager.Reset();
				}
			}
		}
	}
}
