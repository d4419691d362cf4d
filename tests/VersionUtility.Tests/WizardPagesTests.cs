using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.VersionUtility.VisualStudio.UI;
using Microsoft.Win32;
using Xunit;

namespace VersionUtility.Tests
{
	// The wizard's pages as the user sees them through each state, with a volume registered as the
	// installers write it ("19.1"), under Xvfb.
	public class WizardPagesTests : IDisposable
	{
		const string ProductsKey = @"SOFTWARE\Infragistics\VersionUtility\InstalledProducts";
		/// <summary>
		/// The page controls of the wizard. Exactly one of them may be visible in each state.
		/// </summary>
		static readonly string[] Pages = { "analyzeControl1", "analysisCompleteControl1", "analyzeErrorControl1", "upgradingControl1", "successControl1", "failureControl1" };
		readonly SampleSolution sample = new SampleSolution();

		public WizardPagesTests()
		{
			// The volume is written as "19.1" here and as "191" in WizardTests, and the label must
			// read 19.1 either way.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductsKey + @"\Windows Forms\Windows Forms"))
			{
				key.SetValue("Volume", "19.1");
				key.SetValue("Clr", "CLR4x");
				key.SetValue("AssemblyPath", sample.NewAssemblies);
			}
		}

		public void Dispose()
		{
			// false lets the delete pass when the key is already gone.
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Infragistics\VersionUtility", false);
			sample.Dispose();
		}

		static void WaitFor(PrimaryForm form, UpgradeState state)
		{
			// Polls for up to 30 s, pumping messages so the form's work on this thread moves on.
			// The final assert reports a timeout.
			DateTime end = DateTime.Now.AddSeconds(30);
			while (form.UpgradeHelper.CurrentState != state && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.Equal(state, form.UpgradeHelper.CurrentState);
			// One more pump applies the page change that follows the state before anything is
			// asserted.
			Application.DoEvents();
		}

		static Control Find(Control parent, string name)
		{
			// [0] throws when no control of that name exists at any depth.
			return parent.Controls.Find(name, true)[0];
		}

		// Only the page of the state is visible, so it is the one on top.
		static void AssertShown(PrimaryForm form, string page)
		{
			Assert.Equal(new[] { page }, Pages.Where(name => Find(form, name).Visible).ToArray());
		}

		static void Click(Control control)
		{
			// OnClick is protected, so reflection raises Click without needing a mouse.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void EachStateShowsOnlyItsOwnPage()
		{
			// The DLL folder holds no solution, so analysis ends in AnalyzeFail.
			using (var form = new PrimaryForm(sample.NewAssemblies, SourceType.Solution))
			{
				form.Show();
				AssertShown(form, "analyzeControl1");
				WaitFor(form, UpgradeState.AnalyzeFail);
				AssertShown(form, "analyzeErrorControl1");
			}
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalysisSuccess);
				AssertShown(form, "analysisCompleteControl1");
				// The file is made read-only after analysis succeeds, so only the upgrade fails.
				new FileInfo(sample.WebConfig).IsReadOnly = true;
				Click(Find(form, "btnUpgrade"));
				WaitFor(form, UpgradeState.Upgrading);
				AssertShown(form, "upgradingControl1");
				WaitFor(form, UpgradeState.UpgradeFail);
				AssertShown(form, "failureControl1");
			}
		}

		// The installed 19.1 volume is the target named on the analysis page, not a chosen folder.
		[Fact]
		public void TheInstalledVolumeIsTheTargetNamed()
		{
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalysisSuccess);
				// Clr "CLR4x" is shown as "CLR 4.x".
				Assert.Equal("Updating to 19.1 CLR 4.x", Find(form, "lblUpgradeVolume").Text);
			}
		}
	}
}
