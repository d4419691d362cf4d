using System;
using System.IO;
using System.Xml;
using CyviVex.Shared;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CyviVex.Tests
{
	// The actions edit the per-user NuGet.config at ApplicationData\NuGet\NuGet.config; under
	// Mono ApplicationData is XDG_CONFIG_HOME, pointed here at a temp folder.
	// Its tests set environment variables that other test classes read too.
	[Collection("Environment")]
	public class NuGetConfigActionsTests
	{
		private static void WithUserNuGetConfig(string content, Action<string, TempFolder> test)
		{
			using (TempFolder temp = new TempFolder())
			{
				string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
				// The config folder does not exist yet; CreateDirectory below makes it along with
				// its NuGet subfolder.
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(temp.Path, "config"));
				try
				{
					string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NuGet", "NuGet.config");
					Directory.CreateDirectory(Path.GetDirectoryName(configPath));
					// This guards that the path really resolves under the temp folder, so the
					// user's own NuGet.config is never written.
					Assert.StartsWith(temp.Path, configPath);
					File.WriteAllText(configPath, content);
					test(configPath, temp);
				}
				finally
				{
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
				}
			}
		}

		private static string[] Sources(string configPath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(configPath);
			XmlNodeList adds = doc.SelectNodes("/configuration/packageSources/add");
			string[] sources = new string[adds.Count];
			for (int i = 0; i < adds.Count; i++)
			{
				// Each source is written as key=value, in document order.
				sources[i] = ((XmlElement)adds[i]).GetAttribute("key") + "=" + ((XmlElement)adds[i]).GetAttribute("value");
			}

			return sources;
		}

		[Fact]
		public void AddEntryToNuGetConfig_AddsTheSourceOnce_KeepingTheRestOfTheFile()
		{
			WithUserNuGetConfig(
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><packageSources><add key=\"nuget.org\" value=\"https://example.invalid/v3\" /></packageSources><config><add key=\"x\" value=\"y\" /></config></configuration>",
				(configPath, temp) =>
				{
					Session session = new Session();
					session["CustomActionData"] = "Local Packages;" + Path.Combine(temp.Path, "packages");

					Assert.Equal(ActionResult.Success, CustomActions.AddEntryToNuGetConfig(session));
					// The second run adds nothing, so the source is listed once.
					Assert.Equal(ActionResult.Success, CustomActions.AddEntryToNuGetConfig(session));

					// The existing source stays first and the new one is appended after it.
					Assert.Equal(new[] { "nuget.org=https://example.invalid/v3", "Local Packages=" + Path.Combine(temp.Path, "packages") }, Sources(configPath));
					XmlDocument doc = new XmlDocument();
					doc.Load(configPath);
					// Sections other than packageSources are kept as they were.
					Assert.Equal("y", ((XmlElement)doc.SelectSingleNode("/configuration/config/add")).GetAttribute("value"));
					// The machine-wide file is missing here: only logged.
					Assert.Contains(session.LogLines, l => l.StartsWith("Could not find the nuget config file at"));
				});
		}

		[Fact]
		public void AddEntryToNuGetConfig_CreatesPackageSourcesWhenMissing()
		{
			WithUserNuGetConfig("<configuration />", (configPath, temp) =>
			{
				Session session = new Session();
				// The value is stored as given; the path is not checked to exist.
				session["CustomActionData"] = "Local;C:\\Packages";

				Assert.Equal(ActionResult.Success, CustomActions.AddEntryToNuGetConfig(session));
				Assert.Equal(new[] { "Local=C:\\Packages" }, Sources(configPath));
			});
		}

		[Fact]
		public void DeleteEntryFromNuGetConfig_RemovesTheSourceOnlyWhenItsFolderIsEmptyOrMissing()
		{
			using (TempFolder packages = new TempFolder())
			{
				// The package sits in a subfolder, so the folder is not empty even though its top
				// level holds no file.
				packages.File("deep/pkg.nupkg");
				WithUserNuGetConfig(
					"<configuration><packageSources><add key=\"Gone\" value=\"" + Path.Combine(packages.Path, "none") + "\" /><add key=\"Full\" value=\"" + packages.Path + "\" /><add key=\"Other\" value=\"o\" /></packageSources></configuration>",
					(configPath, temp) =>
					{
						Session session = new Session();
						session["CustomActionData"] = "Gone";
						Assert.Equal(ActionResult.Success, CustomActions.DeleteEntryFromNuGetConfig(session));

						session["CustomActionData"] = "Full";
						Assert.Equal(ActionResult.Success, CustomActions.DeleteEntryFromNuGetConfig(session));

						// Gone is removed because its folder is missing. Full stays because its
						// folder holds a file. Other is untouched, and both calls report success.
						Assert.Equal(new[] { "Full=" + packages.Path, "Other=o" }, Sources(configPath));
					});
			}
		}
	}
}
