using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Microsoft.Win32;
using Xunit;

namespace AppStylist.Tests
{
	// What the AppStylist's start goes through before its main window: its strings, the licence
	// error dialog it shows when the licence check refuses, and its options.
	public class AppStylistStartTests
	{
		// Licensed as the AppStylist's dialog is: the design-time provider, product "AppStylist".
		[UltraLicense("AppStylist")]
		[LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
		class LicensedAsAppStylist
		{
		}

		[Fact]
		public void RefusedLicenceIsShownInTheLicenceErrorDialogWhichOkCloses()
		{
			// The test needs the check to refuse. Validate throws instead of returning, and
			// Record.Exception turns the throw into a value for the dialog.
			Exception refused = Record.Exception(() => LicenseManager.Validate(typeof(LicensedAsAppStylist), new LicensedAsAppStylist()));
			Assert.IsType<LicenseException>(refused);

			using (var dialog = new LicenseError(refused))
			{
				// Shown as the start shows it (modal); OK is clicked once it is up.
				string shownText = null;
				// ShowDialog blocks until the dialog closes, so the click has to come from the
				// dialog's own message loop. BeginInvoke posts it to run after Shown returns.
				dialog.Shown += (s, e) =>
				{
					// Read while the dialog is up, before OK closes it.
					shownText = dialog.ErrorText;
					dialog.BeginInvoke((Action)(() => ((Button)dialog.AcceptButton).PerformClick()));
				};
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.Equal("Licence Error", dialog.Text);
				Assert.Equal(refused.Message, shownText);
			}
		}

		[Fact]
		public void TheStartShowsTheLicenceErrorAndEndsWhenItIsClosed()
		{
			// The program's own start (AppStylistDialog.Main); OK is clicked on the licence error once it is up.
			string[] shown = null;
			// The timer ticks inside Main's message loop and polls every 100 ms until the licence
			// error is visible.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var error = Application.OpenForms.OfType<LicenseError>().FirstOrDefault(f => f.Visible);
				if (error == null)
					return;
				// Stopped before the click, so a later tick cannot click again.
				timer.Stop();
				shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name).ToArray();
				((Button)error.AcceptButton).PerformClick();
			};
			timer.Start();

			// Main is static and non-public, so it is reached by reflection. It runs its own
			// message loop and returns only once its forms are closed.
			typeof(AppStylistDialog).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
			timer.Dispose();

			// The licence error is the only visible form: the main window is never reached.
			Assert.Equal(new[] { "LicenseError" }, shown);
			Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => f.Visible));
		}

		[Fact]
		public void EveryStringTheStringsClassNamesIsInTheResource()
		{
			// A property whose resource entry is missing reads as null or empty. Its name is
			// listed so a failure shows which one.
			var empty = typeof(strings).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
				.Where(p => p.PropertyType == typeof(string))
				.Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
				.Select(p => p.Name).ToList();
			Assert.Empty(empty);
			// The argument fills the title: "Office.isl" gives "Office.isl - AppStylist".
			Assert.Equal("Office.isl - AppStylist", SR.GetString("Application_Dialog_Title", "Office.isl"));
		}

		[Fact]
		public void SplashScreenTurnedOffInTheOptionsDialogIsSavedAndReadBackOnTheNextLoad()
		{
			var options = new AppStylistOptions();
			try
			{
				options.Load();
				// This holds only while nothing is saved under the key, since each option then
				// takes its default.
				Assert.True(options.ShowSplashScreen);

				using (var dialog = new OptionsDialog())
				{
					dialog.Shown += (s, e) => dialog.BeginInvoke((Action)(() =>
					{
						Assert.True(dialog.chkShowSplashScreen.Checked);
						dialog.chkShowSplashScreen.Checked = false;
						dialog.btnSave.PerformClick();
					}));
					Assert.Equal(DialogResult.OK, dialog.ShowDialog(null, options));
				}

				var next = new AppStylistOptions();
				next.Load();
				Assert.False(next.ShowSplashScreen);
			}
			finally
			{
				// The options are kept in the registry, so they are removed to let the next load
				// start from defaults. False means no throw when the key is absent.
				Registry.CurrentUser.DeleteSubKeyTree(options.RootRegKeyName, false);
			}
		}

		[Fact]
		public void TabStyleAndCarouselScrollButtonsSavedAreReadBackOnTheNextLoad()
		{
			var options = new AppStylistOptions();
			try
			{
				options.Load();
				options.TabStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
				options.Carousel_ScrollButtons = Infragistics.Win.UltraWinCarousel.CarouselScrollButtonTypes.FirstLast;
				options.Save();

				var next = new AppStylistOptions();
				next.Load();
				Assert.Equal(Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard, next.TabStyle);
				Assert.Equal(Infragistics.Win.UltraWinCarousel.CarouselScrollButtonTypes.FirstLast, next.Carousel_ScrollButtons);
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(options.RootRegKeyName, false);
			}
		}
	}
}
