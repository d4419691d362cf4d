using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Xunit;

namespace Win.Tests
{
	public class SharedAboutDialogTests
	{
		/// <summary>
		/// Minimal licensed component whose licence the test sets directly.
		/// </summary>
		class ShownComponent : IUltraLicensedComponent
		{
			public UltraLicense License { get; set; }
		}

		static string TextOf(Control parent, string name)
		{
			return parent.Controls.Find(name, true).Single().Text;
		}

		[Fact]
		public void AboutDialogShowsProductAndVersionOfTheLicence()
		{
			var product = new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "2826", Guid.Empty);
			var component = new ShownComponent { License = new UltraLicense(product, "UltraGrid", null) };

			using (var dialog = new AboutDialog(component))
			{
				dialog.Show();
				Application.DoEvents();

				// The title is built from the licence's component name.
				Assert.Equal("About UltraGrid", dialog.Text);
				Assert.Equal("Infragistics Windows Forms", TextOf(dialog, "lblProductName"));
				Assert.Equal("UltraGrid", TextOf(dialog, "lblComponentName"));
				// The version shown is that of the assembly declaring the component's type, here
				// the test assembly.
				Assert.Equal(typeof(ShownComponent).Assembly.GetName().Version.ToString(), TextOf(dialog, "lblVersion"));
				Assert.Equal("Licensed", TextOf(dialog, "lblStatus"));
				dialog.Close();
			}
		}

		[Fact]
		public void AboutDialogRefusesAComponentWithoutLicence()
		{
			var error = Assert.Throws<NotSupportedException>(() => new AboutDialog(new ShownComponent()));
			// The message is compared exactly, so a change to its text breaks this test.
			Assert.Equal("The component has no licence to show.", error.Message);
			// The cast picks the IUltraLicensedComponent overload for the null argument.
			Assert.Throws<ArgumentNullException>(() => new AboutDialog((IUltraLicensedComponent)null));
		}
	}
}
