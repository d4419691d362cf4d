using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Xunit;

namespace AppStylist.Tests
{
	public class AppStylistRuntimeTests
	{
		// The command line's EnableStylingAppStylist: the dialog styles itself from a named library
		// through the runtime editor.
		[Fact]
		public void TheRuntimeEditorEditsTheNamedLibraryAndItsControlsRedrawWithTheChange()
		{
			const string name = "AppStylistDesignerStyleLibrary";
			var library = new ApplicationStyleLibrary();
			library.AddStyleSet("Office").GetRole("Button", true).GetAppearance(RoleState.Normal).BackColor = Color.Navy;
			StyleManager.Load(library, name);
			using (var form = new Form())
			using (var components = new Container())
			{
				var button = new UltraButton { Size = new Size(60, 20), StyleLibraryName = name };
				form.Controls.Add(button);
				form.Show();

				var runtime = new AppStylistRuntime(components);
				runtime.StyleLibraryName = name;
				runtime.ShowRuntimeApplicationStylingEditor(form, "Styling AppStylist");
				Application.DoEvents();

				Form editor = Assert.Single(form.OwnedForms);
				Assert.Equal("Styling AppStylist", editor.Text);
				AppStylistSupport support = runtime.AppStylistSupport;
				Assert.Contains(support.PropertyEditor, editor.Controls.Cast<Control>());

				ApplicationStyleLibrary applications = StyleManager.GetLibrary(string.Empty);
				support.SelectedObjectName = "Button";
				PropertyGrid grid = support.PropertyEditor.Grid;
				TypeDescriptor.GetProperties(grid.SelectedObject)["BackColor"].SetValue(grid.SelectedObject, Color.Olive);

				Assert.Same(applications, StyleManager.GetLibrary(string.Empty));
				using (var bitmap = new Bitmap(60, 20))
				{
					button.DrawToBitmap(bitmap, new Rectangle(0, 0, 60, 20));
					Assert.Equal(Color.Olive.ToArgb(), bitmap.GetPixel(30, 10).ToArgb());
				}
			}
			StyleManager.Reset(name);
		}
	}
}
