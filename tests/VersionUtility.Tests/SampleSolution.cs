using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

namespace VersionUtility.Tests
{
	// A sample solution in a temp folder: a Windows Forms project and a web site referencing the
	// product's 18.2 assemblies, a project without them, and a folder of 19.1 assemblies to
	// upgrade to. Removed when disposed.
	internal sealed class SampleSolution : IDisposable
	{
		/// <summary>
		/// Every old reference carries this identity, and the tests match log lines and messages
		/// against it verbatim.
		/// </summary>
		public const string OldIdentity = "Version=18.2.20182.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		public SampleSolution()
		{
			// A new GUID per instance, so two samples never share files.
			this.Folder = Path.Combine(Path.GetTempPath(), "versionutility-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(this.Folder);

			// The solution uses CRLF line endings, while the project files use LF.
			this.SolutionFile = this.Write("Sample.sln",
				"Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"WinApp\", \"WinApp\\WinApp.csproj\", \"{11111111-1111-1111-1111-111111111111}\"\r\nEndProject\r\n" +
				"Project(\"{E24C65DC-7377-472B-9ABA-BC803B73C61A}\") = \"WebSite\", \"WebSite\\\", \"{22222222-2222-2222-2222-222222222222}\"\r\nEndProject\r\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Plain\", \"Plain\\Plain.csproj\", \"{33333333-3333-3333-3333-333333333333}\"\r\nEndProject\r\n" +
				"Global\r\nEndGlobal\r\n");

			// One reference has processorArchitecture and a HintPath under ..\lib, one has
			// neither, and System is not a product reference.
			this.WinProject = this.Write("WinApp/WinApp.csproj",
				"<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <ItemGroup>\n" +
				"    <Reference Include=\"Infragistics4.Win.v18.2, " + OldIdentity + ", processorArchitecture=MSIL\">\n" +
				"      <HintPath>..\\lib\\Infragistics4.Win.v18.2.dll</HintPath>\n    </Reference>\n" +
				"    <Reference Include=\"Infragistics4.Win.UltraWinGrid.v18.2, " + OldIdentity + "\" />\n" +
				"    <Reference Include=\"System\" />\n  </ItemGroup>\n</Project>\n");

			// The same assembly appears twice, and the upgrade must replace both occurrences.
			this.WebConfig = this.Write("WebSite/web.config",
				"<?xml version=\"1.0\"?>\n<configuration>\n  <system.web>\n    <compilation>\n      <assemblies>\n" +
				"        <add assembly=\"Infragistics4.Web.v18.2, " + OldIdentity + "\" />\n" +
				"      </assemblies>\n    </compilation>\n    <pages>\n      <controls>\n" +
				"        <add tagPrefix=\"ig\" namespace=\"Infragistics.Web.UI.GridControls\" assembly=\"Infragistics4.Web.v18.2, " + OldIdentity + "\" />\n" +
				"      </controls>\n    </pages>\n  </system.web>\n</configuration>\n");

			this.PlainProject = this.Write("Plain/Plain.csproj",
				"<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <ItemGroup>\n" +
				"    <Reference Include=\"System\" />\n  </ItemGroup>\n</Project>\n");

			// This folder sits beside the project folders, so an updated hint path becomes
			// ..\NewVersion.
			this.NewAssemblies = Path.Combine(this.Folder, "NewVersion");
			Directory.CreateDirectory(this.NewAssemblies);
			// The names match the old references with v18.2 turned into v19.1.
			foreach (string name in new[] { "Infragistics4.Win.v19.1", "Infragistics4.Win.UltraWinGrid.v19.1", "Infragistics4.Web.v19.1" })
				MakeAssembly(this.NewAssemblies, name, new Version(19, 1, 20191, 1));
		}

		public string Folder { get; private set; }

		public string SolutionFile { get; private set; }

		public string WinProject { get; private set; }

		public string WebConfig { get; private set; }

		public string PlainProject { get; private set; }

		public string NewAssemblies { get; private set; }

		public string Write(string relativePath, string text)
		{
			string path = Path.Combine(this.Folder, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		// An empty assembly of that name and version, as the product's would be found in its folder.
		static void MakeAssembly(string folder, string name, Version version)
		{
			var assemblyName = new AssemblyName(name) { Version = version };
			// AssemblyBuilderAccess.Save and Save() exist only on .NET Framework. The assembly
			// gets no key, so upgraded references show PublicKeyToken=null.
			AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, folder);
			builder.DefineDynamicModule(name, name + ".dll");
			builder.Save(name + ".dll");
		}

		public void Dispose()
		{
			// Read-only flags, which tests set on web.config, would make the recursive
			// Directory.Delete fail.
			foreach (string file in Directory.GetFiles(this.Folder, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(this.Folder, true);
		}
	}
}
