using System;
using System.IO;
using Xunit;

namespace AppStylist.Tests
{
	// The AppStylist's own build folder, as the program runs from it (not the tests' folder).
	public class AppStylistBuildFolderTests
	{
		static string AppStylistBuildFolder()
		{
			var testFolder = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(AppStylistBuildFolderTests).Assembly.CodeBase).LocalPath));
			string configuration = testFolder.Parent.Name;
			DirectoryInfo root = testFolder;
			while (!File.Exists(Path.Combine(root.FullName, "build", "AppStylist", "AppStylist.csproj")))
				root = root.Parent;
			return Path.Combine(root.FullName, "build", "AppStylist", "bin", configuration);
		}

		[Fact]
		public void AButtonIsMadeInAnAppDomainBasedOnTheAppStylistsBuildFolder()
		{
			string folder = AppStylistBuildFolder();
			Assert.True(File.Exists(Path.Combine(folder, "AppStylist.exe")));

			AppDomain domain = AppDomain.CreateDomain("AppStylist build folder", null, new AppDomainSetup { ApplicationBase = folder });
			try
			{
				object button = domain.CreateInstanceAndUnwrap("Win", "Infragistics.Win.Misc.UltraButton");
				Assert.Equal("Infragistics.Win.Misc.UltraButton", button.GetType().FullName);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}
}
