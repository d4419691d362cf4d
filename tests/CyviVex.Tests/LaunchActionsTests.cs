using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CyviVex.Shared;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CyviVex.Tests
{
	public class LaunchActionsTests
	{
		private static void WriteScript(string path, string body)
		{
			File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
			// The script needs the execute bit so it can be started directly, with no shell named.
			Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
		}

		private static string WaitForFile(string path)
		{
			// The launched process runs on its own, so this polls for at most 100 × 50 ms = 5 s.
			for (int i = 0; i < 100 && !File.Exists(path); i++)
			{
				Thread.Sleep(50);
			}

			// The file can exist before echo has finished writing, so there is one more short
			// wait.
			Thread.Sleep(50);
			return File.ReadAllText(path).Trim();
		}

		[Fact]
		public void LaunchFile_StartsTheFile()
		{
			using (TempFolder temp = new TempFolder())
			{
				string marker = Path.Combine(temp.Path, "ran.txt");
				// The space in the name checks that the path is passed whole.
				string file = Path.Combine(temp.Path, "setup tool.sh");
				WriteScript(file, "echo started > \"" + marker + "\"");
				Session session = new Session();
				session["FileToLaunch"] = file;

				Assert.Equal(ActionResult.Success, CustomActions.LaunchFile(session));
				Assert.Equal("started", WaitForFile(marker));
			}
		}

		[Fact]
		public void LaunchUrl_HandsTheUrlToTheShell_WhichHasNoOpenerHere()
		{
			// Mono's shell execute finds no program to open a URL on this machine, and the action
			// does not catch what Process.Start throws: the installer would report the action failed.
			Session session = new Session();
			session["WixShellExecTarget"] = "https://example.invalid/getting-started";

			Assert.Throws<Win32Exception>(() => CustomActions.LaunchUrl(session));
			Assert.Equal(new[] { "Launching website", "https://example.invalid/getting-started" }, session.LogLines);
		}
	}
}
