using System.IO;
using System.Linq;
using Infragistics.VersionUtility.VisualStudio.UI;
using Infragistics.VersionUtilitySupport.Core;
using Xunit;

namespace VersionUtility.Tests
{
	public class UpgradeTests
	{
		// The wizard's helper as PrimaryForm drives it: reset for a solution, analyze, upgrade.
		static UpgradeHelper Helper(SampleSolution sample, string path)
		{
			// SourceChanger.Options is static, so values set by one test are still there in the
			// next. Helper sets only the folder and backups.
			var helper = new UpgradeHelper();
			helper.Reset(SourceType.Solution);
			helper.SourcePath = path;
			SourceChanger.Options.UserSpecifiedAssemblyPaths.Add(sample.NewAssemblies);
			SourceChanger.Options.IsNotBackingUpFiles = false;
			return helper;
		}

		[Fact]
		public void SolutionIsAnalyzedAndUpgradedWithBackupsAndLog()
		{
			using (var sample = new SampleSolution())
			{
				UpgradeHelper helper = Helper(sample, sample.SolutionFile);

				Assert.True(helper.Analyze());
				// Each line reads "file: reference", one per child message under its file.
				string analysis = string.Join("\n", helper.GetMessages().SelectMany(n => n.ChildrenMessages.Select(c => n.Message + ": " + c.Message)));
				Assert.Contains("WinApp.csproj: Infragistics4.Win.v18.2, Version=18.2.20182.1", analysis);
				Assert.Contains("web.config: Infragistics4.Web.v18.2, Version=18.2.20182.1", analysis);
				// The project without product references yields no message.
				Assert.DoesNotContain("Plain", analysis);
				// The project is read before the upgrade so the backup can be compared with it.
				string oldProject = File.ReadAllText(sample.WinProject);

				Assert.True(helper.Upgrade());

				string project = File.ReadAllText(sample.WinProject);
				// The new identity keeps processorArchitecture only where the old one had it. The
				// token is null because the sample assemblies are unsigned.
				Assert.Contains("Include=\"Infragistics4.Win.v19.1, Version=19.1.20191.1, Culture=neutral, PublicKeyToken=null, processorArchitecture=MSIL\"", project);
				Assert.Contains("Include=\"Infragistics4.Win.UltraWinGrid.v19.1, Version=19.1.20191.1, Culture=neutral, PublicKeyToken=null\"", project);
				Assert.Contains("<HintPath>..\\NewVersion\\Infragistics4.Win.v19.1.dll</HintPath>", project);
				string config = File.ReadAllText(sample.WebConfig);
				Assert.DoesNotContain("18.2", config);
				// Pieces minus one gives the occurrences: the assemblies entry and the controls
				// entry.
				Assert.Equal(2, config.Split(new[] { "Infragistics4.Web.v19.1, Version=19.1.20191.1" }, System.StringSplitOptions.None).Length - 1);

				Assert.Equal(oldProject, File.ReadAllText(sample.WinProject + ".bak"));
				Assert.True(File.Exists(sample.WebConfig + ".bak"));
				// Files with nothing to change get no backup.
				Assert.False(File.Exists(sample.PlainProject + ".bak"));

				string log = File.ReadAllText(helper.LogFilePath);
				Assert.Contains(sample.WinProject + ": Infragistics4.Win.UltraWinGrid.v18.2, " + SampleSolution.OldIdentity + " -> Infragistics4.Win.UltraWinGrid.v19.1", log);
				Assert.Contains(sample.WinProject + ": <HintPath>..\\lib\\Infragistics4.Win.v18.2.dll</HintPath> -> <HintPath>..\\NewVersion", log);
				Assert.Contains(sample.WebConfig + ": Infragistics4.Web.v18.2", log);
				Assert.Contains("Backed up " + sample.WebConfig, helper.GetLogContents());
			}
		}

		// The options the settings form binds: no backups, hint paths left as they are.
		[Fact]
		public void OptionsLeaveBackupsAndHintPaths()
		{
			using (var sample = new SampleSolution())
			{
				UpgradeHelper helper = Helper(sample, sample.WinProject);
				// This must come after Helper, which sets backups back on.
				SourceChanger.Options.IsNotBackingUpFiles = true;
				SourceChanger.Options.IsNotUpdatingHintPaths = true;

				Assert.True(helper.Analyze());
				Assert.True(helper.Upgrade());

				string project = File.ReadAllText(sample.WinProject);
				Assert.Contains("Include=\"Infragistics4.Win.v19.1, Version=19.1.20191.1", project);
				Assert.Contains("<HintPath>..\\lib\\Infragistics4.Win.v18.2.dll</HintPath>", project);
				Assert.Empty(Directory.GetFiles(sample.Folder, "*.bak", SearchOption.AllDirectories));
				// A project path takes no other project of the solution.
				Assert.Contains("18.2", File.ReadAllText(sample.WebConfig));
			}
		}

		[Fact]
		public void PathWithoutSolutionFailsTheAnalysis()
		{
			using (var sample = new SampleSolution())
			{
				// This folder holds only DLLs.
				UpgradeHelper helper = Helper(sample, Path.Combine(sample.Folder, "NewVersion"));
				Assert.False(helper.Analyze());
				Assert.Contains("No solution, project or web.config file was found", helper.GetLogContents());

				helper.SourcePath = Path.Combine(sample.Folder, "Missing.sln");
				Assert.False(helper.Analyze());
				Assert.Contains("does not exist", helper.GetLogContents());
			}
		}

		[Fact]
		public void ReadOnlyFileFailsTheUpgradeWithNoFileChanged()
		{
			using (var sample = new SampleSolution())
			{
				UpgradeHelper helper = Helper(sample, sample.SolutionFile);
				string oldProject = File.ReadAllText(sample.WinProject);
				// The file is made read-only before analysis, which still succeeds. The upgrade
				// then fails as a whole, and even the project, which it could write, stays
				// unchanged with no backup left.
				new FileInfo(sample.WebConfig).IsReadOnly = true;

				Assert.True(helper.Analyze());
				Assert.False(helper.Upgrade());

				Assert.Contains("is read-only", helper.GetLogContents());
				Assert.Equal(oldProject, File.ReadAllText(sample.WinProject));
				Assert.Empty(Directory.GetFiles(sample.Folder, "*.bak", SearchOption.AllDirectories));
			}
		}

		// With no installed volume and no folder named there is nothing to upgrade to.
		[Fact]
		public void NoTargetVersionListsReferencesButFailsTheUpgrade()
		{
			using (var sample = new SampleSolution())
			{
				UpgradeHelper helper = Helper(sample, sample.WinProject);
				// The clear comes after Helper added the folder. This class registers no volume,
				// so no target remains.
				SourceChanger.Options.UserSpecifiedAssemblyPaths.Clear();

				Assert.True(helper.Analyze());
				Assert.Contains(helper.GetMessages().SelectMany(n => n.ChildrenMessages), m => m.Message == "Infragistics4.Win.v18.2, " + SampleSolution.OldIdentity);
				Assert.False(helper.Upgrade());
				Assert.Contains("No assemblies of a version to upgrade to", helper.GetLogContents());
			}
		}
	}
}
