using System;
using System.IO;
using CyviVex.Shared;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CyviVex.Tests
{
	// Its tests set environment variables that other test classes read too.
	[Collection("Environment")]
	public class DeleteActionsTests
	{
		[Fact]
		public void DeleteEmptyFolder_RemovesOnlyAnEmptyFolder_AndMissingIsSuccess()
		{
			using (TempFolder temp = new TempFolder())
			{
				string empty = temp.Folder("empty");
				string full = temp.Folder("full");
				temp.File("full/f.txt");
				Session session = new Session();

				// A trailing separator still names the same folder.
				session["CustomActionData"] = empty + "\\";
				Assert.Equal(ActionResult.Success, CustomActions.DeleteEmptyFolder(session));
				Assert.False(Directory.Exists(empty));

				session["CustomActionData"] = full;
				// A folder that holds a file is a failure, and its content is left in place.
				Assert.Equal(ActionResult.Failure, CustomActions.DeleteEmptyFolder(session));
				Assert.True(File.Exists(Path.Combine(full, "f.txt")));

				session["CustomActionData"] = Path.Combine(temp.Path, "missing");
				// A folder that does not exist counts as success.
				Assert.Equal(ActionResult.Success, CustomActions.DeleteEmptyFolder(session));
			}
		}

		[Fact]
		public void DeleteFolder_RemovesTheTreeWithReadOnlyFiles_LeavingSiblings()
		{
			using (TempFolder temp = new TempFolder())
			{
				string folder = temp.Folder("app");
				string readOnly = temp.File("app/sub/ro.txt");
				// A read-only file deep in the tree does not stop the delete.
				File.SetAttributes(readOnly, FileAttributes.ReadOnly);
				temp.File("sibling/s.txt");
				Session session = new Session();
				session["CustomActionData"] = folder;

				Assert.Equal(ActionResult.Success, CustomActions.DeleteFolder(session));

				Assert.False(Directory.Exists(folder));
				Assert.True(File.Exists(Path.Combine(temp.Path, "sibling/s.txt")));

				session["CustomActionData"] = Path.Combine(temp.Path, "missing");
				Assert.Equal(ActionResult.Success, CustomActions.DeleteFolder(session));
			}
		}

		[Fact]
		public void DeleteFolder_RefusesASpecialFolder()
		{
			// Under Mono the ApplicationData folder is XDG_CONFIG_HOME, here a temp folder.
			using (TempFolder temp = new TempFolder())
			{
				string special = temp.Folder("config");
				temp.File("config/settings.txt");
				string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", special);
				try
				{
					// This checks that the runtime takes ApplicationData from XDG_CONFIG_HOME;
					// otherwise the refusal below would test nothing.
					Assert.Equal(special, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
					Session session = new Session();
					session["CustomActionData"] = special;

					Assert.Equal(ActionResult.Failure, CustomActions.DeleteFolder(session));
					Assert.True(File.Exists(Path.Combine(special, "settings.txt")));
					Assert.Contains("The folder provided is a special folder not to be deleted.", session.LogLines);
				}
				finally
				{
					// The variable is process-wide, so it is restored even when an assert fails.
					Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
				}
			}
		}

		[Fact]
		public void DeleteFiles_DeletesMatchingFiles_RecursiveOnlyWhenAsked_AndChecksItsArguments()
		{
			using (TempFolder temp = new TempFolder())
			{
				temp.File("logs/a.log");
				temp.File("logs/a.txt");
				temp.File("logs/old/b.log");
				string logs = Path.Combine(temp.Path, "logs");
				Session session = new Session();

				// The data is folder;pattern[;recursive]. With no third part, only the top folder
				// is searched.
				session["CustomActionData"] = logs + ";*.log";
				Assert.Equal(ActionResult.Success, CustomActions.DeleteFiles(session));
				Assert.False(File.Exists(Path.Combine(logs, "a.log")));
				Assert.True(File.Exists(Path.Combine(logs, "old/b.log")));
				Assert.True(File.Exists(Path.Combine(logs, "a.txt")));

				session["CustomActionData"] = logs + ";*.log;true";
				Assert.Equal(ActionResult.Success, CustomActions.DeleteFiles(session));
				Assert.False(File.Exists(Path.Combine(logs, "old/b.log")));
				// A recursive delete removes the matching files but keeps the emptied subfolders.
				Assert.True(Directory.Exists(Path.Combine(logs, "old")));

				session["CustomActionData"] = logs;
				// A folder with no pattern is not executed at all.
				Assert.Equal(ActionResult.NotExecuted, CustomActions.DeleteFiles(session));

				session["CustomActionData"] = Path.Combine(temp.Path, "missing") + ";*.log";
				// Unlike the folder actions, a missing folder here is a failure, and nothing else
				// is touched.
				Assert.Equal(ActionResult.Failure, CustomActions.DeleteFiles(session));
				Assert.True(File.Exists(Path.Combine(logs, "a.txt")));
			}
		}
	}
}
