using System;
using CyviVex.Shared;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CyviVex.Tests
{
	// The detection actions read the registry through advapi32 (with a 32/64-bit view) and query
	// COM; under Mono those calls throw, and each action ends where its own code takes it.
	public class DetectionActionsTests
	{
		[Fact]
		public void ActionsThatCatch_EndInTheirOwnFailurePath()
		{
			Session session = new Session();
			session["RegistrySearch64"] = @"HKLM,SOFTWARE\Microsoft\Help\v1.0,AppRoot,HELPROOT,none";
			session["RegistryKeyExistenceInput"] = @"HKLM, SOFTWARE\Microsoft\Help, HELPKEY, All";
			session["DEFAULT_WEBSITE_NAME"] = "Default Web Site";

			Assert.Equal(ActionResult.Failure, CustomActions.RegistrySearch64(session));
			Assert.Equal("", session["HELPROOT"]);
			Assert.Contains("Getting 64bit Registry Value failed.", session.LogLines);

			Assert.Equal(ActionResult.Failure, CustomActions.CheckRegistryKeyExistence(session));
			Assert.Equal("", session["HELPKEY"]);
			Assert.Contains("CheckRegistryKeyExistence failed!", session.LogLines);

			Assert.Equal(ActionResult.Success, CustomActions.CheckForIISWebsite(session));
			Assert.Equal("0", session["IISWEBSITE_FOUND"]);

			Assert.Equal(ActionResult.Success, CustomActions.GetSilverlightVersion(session));
			Assert.Equal("0", session["SILVERLIGHTVERSION"]);
			Assert.Contains("Caught exception while searching for installed Silverlight framework:", session.LogLines);

			// The setup configuration COM class can't be created here (not a COMException).
			Assert.Equal(ActionResult.Failure, CustomActions.IsVS15Installed(session));
			Assert.Equal("", session["VS15_INSTALLED"]);
			Assert.Contains("Caught exception while searching for installed VS 2017 instance.", session.LogLines);
		}

		[Fact]
		public void ActionsThatDoNotCatch_FailWithTheRegistryCall()
		{
			Session session = new Session();

			Assert.Throws<DllNotFoundException>(() => CustomActions.GetDotNetVersion(session));
			Assert.Throws<DllNotFoundException>(() => CustomActions.MSHelpLocalStoreSearch(session));
			Assert.Throws<DllNotFoundException>(() => CustomActions.MSHelpContentStoreSearch(session));
			Assert.Throws<DllNotFoundException>(() => CustomActions.MSHelpx64Search(session));
			Assert.Throws<DllNotFoundException>(() => CustomActions.MSHelpViewer2AppSearch(session));
			Assert.Equal("", session["HELPLOCALSTORE"]);

			// The WindowsInstaller.Installer COM object it creates first can't be activated here.
			Assert.Throws<NotImplementedException>(() => CustomActions.IsProductInstalled(session, "{00000000-0000-0000-0000-000000000001}", "FOUND"));
			Assert.Equal("", session["FOUND"]);
		}
	}
}
