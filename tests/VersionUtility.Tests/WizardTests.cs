using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.VersionUtility.VisualStudio.UI;
using Infragistics.VersionUtilitySupport.Core;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;
using Xunit;

namespace VersionUtility.Tests
{
	// The upgrade wizard as the commands show it, stepped through under Xvfb with an installed
	// 19.1 volume registered for the sample's 18.2 references.
	public class WizardTests : IDisposable
	{
		const string ProductsKey = @"SOFTWARE\Infragistics\VersionUtility\InstalledProducts";
		readonly SampleSolution sample = new SampleSolution();

		public WizardTests()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductsKey + @"\Windows Forms\Windows Forms 2019 Vol. 1"))
			{
				key.SetValue("Volume", "191");
				key.SetValue("Clr", "CLR4x");
				key.SetValue("AssemblyPath", sample.NewAssemblies);
			}
		}

		public void Dispose()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Infragistics\VersionUtility", false);
			sample.Dispose();
		}

		static void WaitFor(PrimaryForm form, UpgradeState state)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (form.UpgradeHelper.CurrentState != state && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.Equal(state, form.UpgradeHelper.CurrentState);
			Application.DoEvents();
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void WizardAnalyzesListsAndUpgradesTheSolution()
		{
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				Assert.True(Find<Control>(form, "analyzeControl1").Visible);

				WaitFor(form, UpgradeState.AnalysisSuccess);
				Control page = Find<Control>(form, "analysisCompleteControl1");
				Assert.True(page.Visible);
				Assert.False(Find<Control>(form, "analyzeControl1").Visible);
				UltraTree tree = Find<UltraTree>(page, "ultraTree1");
				Assert.Equal(form.UpgradeHelper.GetMessages().Count, tree.Nodes.Count);
				Assert.Contains("19.1", Find<Control>(page, "lblUpgradeVolume").Text);

				Click(Find<Control>(page, "btnUpgrade"));
				WaitFor(form, UpgradeState.UpgradeSuccess);
				Assert.True(Find<Control>(form, "successControl1").Visible);
				Assert.Contains("Infragistics4.Win.v19.1, Version=19.1.20191.1", File.ReadAllText(sample.WinProject));
			}
		}

		// The options dialog changes the options and analyzes again with the folder it was given.
		[Fact]
		public void SettingsFormSetsTheOptionsAndAnalyzesAgain()
		{
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalysisSuccess);
				var settings = new SettingsForm(form.UpgradeHelper);
				settings.Show();
				// The two options act as radio buttons: one is checked at a time, back and forth.
				var byFolder = Find<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(settings, "radPath");
				var byVolume = Find<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(settings, "radVolume");
				Click(Find<Control>(settings, "pnlControlPathRoot"));
				Assert.True(byFolder.Checked && !byVolume.Checked);
				Click(byVolume);
				Assert.True(byVolume.Checked && !byFolder.Checked);
				Click(Find<Control>(settings, "pnlControlPathRoot"));
				Assert.True(byFolder.Checked && !byVolume.Checked);
				Find<Control>(settings, "txtbxAssembliesPath").Text = sample.NewAssemblies;
				var backup = Find<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(settings, "chkBackup");
				backup.Checked = !backup.Checked;
				bool notBackingUp = !backup.Checked;

				Click(Find<Control>(settings, "btnRestart"));
				Assert.True(settings.IsDisposed || !settings.Visible);
				Assert.Equal(notBackingUp, SourceChanger.Options.IsNotBackingUpFiles);
				Assert.True(SourceChanger.Options.CustomUpgrade);
				Assert.Equal(sample.NewAssemblies, SourceChanger.Options.UserSpecifiedAssemblyPaths[0]);

				WaitFor(form, UpgradeState.AnalysisSuccess);
				Assert.Equal("Custom upgrade", Find<Control>(form, "btnUpgrade").Text);
			}
		}

		// Typing a CLR that is not in the list clears the selection; the chosen CLR stays in effect.
		[Fact]
		public void TypingAnUnlistedClrKeepsTheChosenOne()
		{
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalysisSuccess);
				var settings = new SettingsForm(form.UpgradeHelper);
				settings.Show();
				var clr = Find<Infragistics.Win.UltraWinEditors.UltraComboEditor>(settings, "cmbCLRVersion");
				clr.SelectedItem = clr.Items[0];
				clr.Text = "no such CLR";
				Assert.Null(clr.SelectedItem);
				Assert.Equal("CLR4x", SourceChanger.Options.CurrentClr);
				settings.Dispose();
			}
		}

		// A path with no solution ends on the analysis error page, a read-only file on the failure page.
		[Fact]
		public void FailuresEndOnTheirPages()
		{
			using (var form = new PrimaryForm(sample.NewAssemblies, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalyzeFail);
				Control error = Find<Control>(form, "analyzeErrorControl1");
				Assert.True(error.Visible);
				Assert.Contains("No solution, project or web.config file was found", Find<Control>(error, "txtLog").Text);
			}
			using (var form = new PrimaryForm(sample.SolutionFile, SourceType.Solution))
			{
				form.Show();
				WaitFor(form, UpgradeState.AnalysisSuccess);
				new FileInfo(sample.WebConfig).IsReadOnly = true;
				Click(Find<Control>(form, "btnUpgrade"));
				WaitFor(form, UpgradeState.UpgradeFail);
				Assert.True(Find<Control>(form, "failureControl1").Visible);
				Assert.DoesNotContain("19.1", File.ReadAllText(sample.WinProject));
			}
		}
	}
}
