using System;
using CyviVex.Shared;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace CyviVex.Tests
{
	public class SessionActionsTests
	{
		[Theory]
		// Fails the serial pattern (second group too short).
		[InlineData("AB10-123-4567", "", "AB101234567", false)]
		// Pattern passes; AB13 is past AB10 + 2 future volumes.
		[InlineData(" AB13-1234567-1234567 ", "", "AB1312345671234567", false)]
		// Pattern passes; the FutureVolumesToSupport window (1) stops before AB12.
		[InlineData("AB12-1234567-1234567", "1", "AB1212345671234567", false)]
		// Accepted prefix, compared without case (CD20 + 2 = CD22): LicenseValidation refuses it.
		[InlineData("cd22-1234567-1234567", "x", "cd2212345671234567", true)]
		public void ValidateKey_GivesValidKey0_AndTheCompactSerial(string serial, string futureVolumes, string compactSerial, bool prefixAccepted)
		{
			Session session = new Session();
			// Prefixes are comma-separated and are compared without case.
			session["ProductPrefixes"] = "AB10,CD20";
			// An empty or non-numeric value gives a window of 2, as the first, second and fourth
			// cases show. "1" gives a window of 1.
			session["FutureVolumesToSupport"] = futureVolumes;
			session["INSTALL_SERIALNUM"] = serial;

			Assert.Equal(ActionResult.Success, CustomActions.ValidateKey(session));

			// ValidKey stays "0" in every case, even after an accepted prefix.
			Assert.Equal("0", session["ValidKey"]);
			// The stored serial loses its dashes and surrounding spaces.
			Assert.Equal(compactSerial, session["INSTALL_SERIALNUM"]);
			Assert.Equal("", session["_INSTALL_PROD_CODE"]);
			Assert.Equal(prefixAccepted, session.LogLines.Contains("Acceptable prefix found. Will validate the key"));
		}

		[Fact]
		public void SetFeatureState_SetsTheRequestedState_AndFailsOnBadData()
		{
			Session session = new Session();
			session.Features.Add(new FeatureInfo("Samples", InstallState.Absent));

			// The state is given by number: 3 is InstallState.Local.
			session["SetFeatureState"] = "Samples,3";
			Assert.Equal(ActionResult.Success, CustomActions.SetFeatureState(session));
			Assert.Equal(InstallState.Local, session.Features["Samples"].RequestState);

			// A missing state or a non-numeric one fails and leaves the earlier request in place.
			session["SetFeatureState"] = "Samples";
			Assert.Equal(ActionResult.Failure, CustomActions.SetFeatureState(session));
			session["SetFeatureState"] = "Samples,local";
			Assert.Equal(ActionResult.Failure, CustomActions.SetFeatureState(session));
			Assert.Equal(InstallState.Local, session.Features["Samples"].RequestState);
		}

		[Fact]
		public void CheckPatchIsNewer_ComparesTheRevisionWithTheInstalledVersionNumber()
		{
			// A fresh product code keeps the registry key unique to this run.
			string productCode = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
			string keyPath = @"Infragistics\Installer\" + productCode;
			Session session = new Session();
			session["ProductCode"] = productCode;
			session["RevisionNumber"] = "7";

			// No installed product: the property stays unset.
			Assert.Equal(ActionResult.Success, CustomActions.CheckPatchIsNewer(session));
			Assert.Equal("", session["PATCHISNEWER"]);

			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(keyPath))
			{
				key.SetValue("VersionNumber", "6");
			}

			try
			{
				Assert.Equal(ActionResult.Success, CustomActions.CheckPatchIsNewer(session));
				// Revision 7 against installed 6 gives "1"; an equal revision gives "0".
				Assert.Equal("1", session["PATCHISNEWER"]);

				session["RevisionNumber"] = "6";
				Assert.Equal(ActionResult.Success, CustomActions.CheckPatchIsNewer(session));
				Assert.Equal("0", session["PATCHISNEWER"]);
			}
			finally
			{
				// The key is shared machine state, so it is removed even when an assert fails.
				Registry.ClassesRoot.DeleteSubKeyTree(keyPath);
			}
		}
	}
}
