using System.IO;
using System.Linq;
using CyviVex.Shared;
using Ionic.Zip;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CyviVex.Tests
{
	public class ZipActionsTests
	{
		[Fact]
		public void ZipFolders_ZipsEachFolderUnderItsNameInTheZip_CreatingTheZipFolder()
		{
			using (TempFolder temp = new TempFolder())
			{
				temp.File("docs/readme.txt");
				temp.File("docs/sub/a.txt");
				temp.File("samples/b.cs");
				// out/new does not exist yet; the action has to create it.
				string zipPath = Path.Combine(temp.Path, "out/new/archive.zip");
				Session session = new Session();
				// The data is the zip path followed by folder;name pairs.
				session["CustomActionData"] = zipPath + ";" + Path.Combine(temp.Path, "docs") + ";Documentation;" + Path.Combine(temp.Path, "samples") + ";Samples";

				Assert.Equal(ActionResult.Success, CustomActions.ZipFolders(session));

				using (ZipFile zip = ZipFile.Read(zipPath))
				{
					string[] files = zip.Where(e => !e.IsDirectory).Select(e => e.FileName).OrderBy(n => n).ToArray();
					// Entries sit under the name given, not the source folder's name, with forward
					// slashes and subfolders kept.
					Assert.Equal(new[] { "Documentation/readme.txt", "Documentation/sub/a.txt", "Samples/b.cs" }, files);
				}
			}
		}

		[Fact]
		public void ZipFolders_MissingFolder_Fails()
		{
			using (TempFolder temp = new TempFolder())
			{
				Session session = new Session();
				session["CustomActionData"] = Path.Combine(temp.Path, "a.zip") + ";" + Path.Combine(temp.Path, "none") + ";X";

				Assert.Equal(ActionResult.Failure, CustomActions.ZipFolders(session));
				// A failure leaves no partial zip behind.
				Assert.False(File.Exists(Path.Combine(temp.Path, "a.zip")));
			}
		}

		[Fact]
		public void UnzipFile_ExtractsIntoNewTargetFolder_OverwritingFiles_AndMissingZipIsOnlyLogged()
		{
			using (TempFolder temp = new TempFolder())
			{
				string zipPath = Path.Combine(temp.Path, "in.zip");
				using (ZipFile zip = new ZipFile())
				{
					zip.AddEntry("top.txt", "new top");
					zip.AddEntry("lib/inner.txt", "inner");
					zip.Save(zipPath);
				}

				// The target is not created beforehand; the action creates it.
				string target = Path.Combine(temp.Path, "target");
				Session session = new Session();
				session["CustomActionData"] = zipPath + ";" + target;

				Assert.Equal(ActionResult.Success, CustomActions.UnzipFile(session));
				Assert.Equal("inner", File.ReadAllText(Path.Combine(target, "lib/inner.txt")));

				// The second unzip overwrites the existing file.
				File.WriteAllText(Path.Combine(target, "top.txt"), "old top");
				Assert.Equal(ActionResult.Success, CustomActions.UnzipFile(session));
				Assert.Equal("new top", File.ReadAllText(Path.Combine(target, "top.txt")));

				session["CustomActionData"] = Path.Combine(temp.Path, "missing.zip") + ";" + Path.Combine(temp.Path, "other");
				// A missing zip is still success, only logged, and the target folder is not
				// created.
				Assert.Equal(ActionResult.Success, CustomActions.UnzipFile(session));
				Assert.False(Directory.Exists(Path.Combine(temp.Path, "other")));
				Assert.Contains(session.LogLines, l => l.StartsWith("Could not find the file to unzip"));
			}
		}

		[Fact]
		public void DeleteFilesFromZip_DeletesOnlyTheFilesTheZipNames_AndEmptyParentsWhenAsked()
		{
			using (TempFolder temp = new TempFolder())
			{
				string zipPath = Path.Combine(temp.Path, "list.zip");
				using (ZipFile zip = new ZipFile())
				{
					zip.AddEntry("a.txt", "1");
					zip.AddEntry("sub/b.txt", "2");
					zip.AddEntry("gone/c.txt", "3");
					zip.Save(zipPath);
				}

				string target = temp.Folder("installed");
				temp.File("installed/a.txt");
				temp.File("installed/keep.txt");
				temp.File("installed/sub/b.txt");
				Session session = new Session();
				// The third part, "true", also removes parent folders that end up empty.
				session["CustomActionData"] = zipPath + ";" + target + ";true";

				Assert.Equal(ActionResult.Success, CustomActions.DeleteFilesFromZip(session));

				Assert.False(File.Exists(Path.Combine(target, "a.txt")));
				Assert.True(File.Exists(Path.Combine(target, "keep.txt")));
				// sub is removed because it was emptied. gone/c.txt was never installed and is
				// skipped.
				Assert.False(Directory.Exists(Path.Combine(target, "sub")));

				// The flag must parse as a boolean, so "yes" fails.
				session["CustomActionData"] = zipPath + ";" + target + ";yes";
				Assert.Equal(ActionResult.Failure, CustomActions.DeleteFilesFromZip(session));
			}
		}
	}
}
