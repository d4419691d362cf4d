using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Appearance = Infragistics.Win.Appearance;
using Xunit;

namespace Win.Tests
{
	public class AppStylingTests
	{
		/// <summary>
		/// DrawToBitmap renders the control directly, so these checks do not depend on what is on
		/// screen.
		/// </summary>
		static Bitmap Draw(Control control)
		{
			var bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		static int CountPixels(Control control, Color color)
		{
			int count = 0;
			using (Bitmap bitmap = Draw(control))
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
						if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
							count++;
			return count;
		}

		[Fact]
		public void ALibrarySavedAndLoadedIntoTheStyleManagerColoursTheButtonAndTreeNodesUntilItIsRemoved()
		{
			var library = new ApplicationStyleLibrary();
			StyleSet styleSet = library.AddStyleSet("Bright");
			styleSet.GetRole("Button", true).GetAppearance(RoleState.Normal).BackColor = Color.FromArgb(200, 30, 40);
			styleSet.GetRole("TreeNode", true).GetAppearance(RoleState.Normal).ForeColor = Color.FromArgb(0, 160, 0);
			string file = Path.GetTempFileName();
			library.Save(file);

			using (var form = new Form())
			using (var button = new UltraButton { Size = new Size(80, 30), Text = "" })
			using (var tree = new UltraTree { Location = new Point(0, 40), Size = new Size(150, 80) })
			{
				tree.Nodes.Add("a", "WWWWWWWW");
				form.Controls.Add(button);
				form.Controls.Add(tree);
				form.Show();
				// The unstyled colour is recorded to compare against once the library is removed.
				Color ownBack = Draw(button).GetPixel(40, 15);
				Assert.NotEqual(Color.FromArgb(200, 30, 40).ToArgb(), ownBack.ToArgb());
				Assert.Equal(0, CountPixels(tree, Color.FromArgb(0, 160, 0)));

				try
				{
					// Loads the saved file rather than the in-memory library, so this also checks
					// that Save keeps both role appearances.
					StyleManager.Load(file);
					Assert.Equal(Color.FromArgb(200, 30, 40).ToArgb(), Draw(button).GetPixel(40, 15).ToArgb());
					Assert.True(CountPixels(tree, Color.FromArgb(0, 160, 0)) > 5);
				}
				finally
				{
					StyleManager.Reset();
					File.Delete(file);
				}

				// After Reset the button returns to its own colour and the tree shows no green.
				Assert.Equal(ownBack.ToArgb(), Draw(button).GetPixel(40, 15).ToArgb());
				Assert.Equal(0, CountPixels(tree, Color.FromArgb(0, 160, 0)));
			}
		}

		[Fact]
		public void AComponentRoleResolvingControlThenStyleKeepsTheButtonsOwnColourAndTakesTheRestFromTheStyle()
		{
			var library = new ApplicationStyleLibrary();
			StyleSet styleSet = library.AddStyleSet("Default");
			// ControlThenStyle puts the control's own appearance ahead of the style's.
			styleSet.GetComponentRole("UltraButton", true).ResolutionOrder = ResolutionOrder.ControlThenStyle;
			Appearance style = styleSet.GetRole("Button", true).GetAppearance(RoleState.Normal);
			style.BackColor = Color.Red;
			style.ForeColor = Color.Yellow;

			using (var button = new UltraButton())
			{
				button.Appearance.BackColor = Color.Blue;
				try
				{
					StyleManager.Load(library);
					Assert.Equal(ResolutionOrder.ControlThenStyle, button.ComponentRole.ResolutionOrder);
					var data = new AppearanceData();
					var flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
					UIRole role = StyleUtilities.GetRole(button.ComponentRole, "Button", out ResolutionOrderInfo order);
					// The two resolve calls and the merge share the same data and flags by ref.
					// The button's blue back colour wins over the style's red, and the fore
					// colour, unset on the button, comes from the style.
					StyleUtilities.ResolveAppearance(true, order, role, ref data, ref flags, RoleState.Normal);
					button.Appearance.MergeData(ref data, ref flags);
					StyleUtilities.ResolveAppearance(false, order, role, ref data, ref flags, RoleState.Normal);
					Assert.Equal(Color.Blue, data.BackColor);
					Assert.Equal(Color.Yellow, data.ForeColor);
				}
				finally
				{
					StyleManager.Reset();
				}
			}
		}

		[Fact]
		public void ARoleAppearanceNamingAResourceTakesTheResourcesSettingsAfterItsOwn()
		{
			var library = new ApplicationStyleLibrary();
			library.Resources["Accent"] = new Appearance { BackColor = Color.Orange, ForeColor = Color.White };
			Appearance pressed = library.AddStyleSet("Default").GetRole("Button", true).GetAppearance(RoleState.Pressed);
			pressed.ForeColor = Color.Black;
			pressed.StyleResourceName = "Accent";

			using (var button = new UltraButton())
			{
				try
				{
					StyleManager.Load(library);
					var data = new AppearanceData();
					var flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
					// The Pressed appearance applies. Its own black fore colour is kept over the
					// resource's white. Its back colour, unset on it, comes from the Accent
					// resource.
					button.ComponentRole.GetRole("Button").ResolveAppearance(ref data, ref flags, RoleState.Pressed | RoleState.HotTracked);
					Assert.Equal(Color.Black, data.ForeColor);
					Assert.Equal(Color.Orange, data.BackColor);
				}
				finally
				{
					StyleManager.Reset();
				}
			}
		}

		[Fact]
		public void AControlNamingNoStyleSetTakesTheDesignerDefaultOnceItIsEnabled()
		{
			// DefaultStyleSetName applies until EnableDesignerDefaultStyleSetName is called. After
			// that a control naming no set takes the designer default, while an explicit
			// StyleSetName wins either way.
			var library = new ApplicationStyleLibrary { DefaultStyleSetName = "Runtime", DesignerDefaultStyleSetName = "Designer" };
			library.AddStyleSet("Runtime");
			library.AddStyleSet("Designer");

			using (var button = new UltraButton())
			{
				try
				{
					StyleManager.Load(library);
					Assert.Equal("Runtime", button.ComponentRole.StyleSet.Name);
					StyleManager.EnableDesignerDefaultStyleSetName();
					Assert.Equal("Designer", button.ComponentRole.StyleSet.Name);
					button.StyleSetName = "Runtime";
					Assert.Equal("Runtime", button.ComponentRole.StyleSet.Name);
				}
				finally
				{
					StyleManager.Reset();
				}
			}
		}
	}
}
