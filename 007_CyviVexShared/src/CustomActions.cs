/*
 * Windows Installer custom actions that each take the live Session, read input from session
 * properties or from comma- or semicolon-separated CustomActionData, and answer by setting
 * properties, writing the registry or changing files. Detection actions query the registry, COM
 * and IIS APIs and turn what they find into "1"/"0" flags, version text or found paths. For the
 * registry they use native calls through the CA alias, which let them pick the 32-bit or 64-bit
 * view, or Microsoft.Win32. Cleanup actions remove files, folders, registry keys and NuGet source
 * entries, and the zip actions pack or unpack folders with DotNetZip. Some actions log exceptions
 * and still return Success, leaving a property unset or at a default; others return Failure, as
 * noted at each one.
 */
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.VisualStudio.Setup.Configuration;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Ionic.Zip;
using Microsoft.Win32;
using CA = InstallationActionSupport;

namespace CyviVex.Shared
{
	/// <summary>
	/// Each public method marked with the custom action attribute is an installer entry point. The
	/// private static helpers serve groups of those entry points, and the class keeps no fields, so
	/// every call stands alone.
	/// </summary>
	public class CustomActions
	{
		/// <summary>
		/// Runs the registry scan for each available view, so the DOTNET* properties combine both
		/// views on a 64-bit system. The scan only ever sets flags to "1", so a version found in
		/// either view stays flagged. Always returns Success, because the scan handles its own
		/// errors.
		/// </summary>
		[CustomAction]
		public static ActionResult GetDotNetVersion(Session session)
		{
			session.Log("Starting GetDotNetVersion action.");

			session.Log("Finding installed .NET Framework versions.");

			// Search for 32-bit .NET Framework registry entries
			GetDotNetVersion(session, "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP", 512);

			// Search for 64-bit .NET Framework registry entries
			if (CA.UnmanagedCalls.Is64Bit())
			{
				// 512 and 256 are ORed into the access mask of the scan's native opens, and the
				// comments above tie them to the 32-bit and 64-bit views. The second pass runs
				// only where a 64-bit view exists.
				GetDotNetVersion(session, "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP", 256);
			}

			session.Log("Finished GetDotNetVersion action successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Retrieves the version of .NET currently installed.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <param name="registryHive">Registry hive to search in for the .NET Framework version.</param>
		public static void GetDotNetVersion(Session session, string frameworkKey, int registryHive)
		{
			// Walks the subkeys of frameworkKey by index, and each subkey name becomes a property:
			// "v3.5" sets DOTNETV3.5 and "v4" sets DOTNETV4. For the v4 subkey it also reads the
			// Version value under Client, then Full, and the Full Release number, to raise
			// DOTNETV4.5, DOTNETV4.5.2 and DOTNETV4.6. Nothing is ever set to "0", so callers must
			// treat an unset property as absent.
			UIntPtr frameworkHandle = UIntPtr.Zero;
			UIntPtr versionHandle = UIntPtr.Zero;
			uint indexEnumerator = 0;
			StringBuilder versionKeyBuffer = new StringBuilder();
			// If the root key cannot be opened, enumResult is not ERROR_SUCCESS and the loop below
			// never runs, so no property is set.
			long enumResult = CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, frameworkKey, 0, CA.IgInstallConstants.KEY_ENUMERATE_SUB_KEYS | CA.IgInstallConstants.KEY_QUERY_VALUE | registryHive, ref frameworkHandle);
			long timestamp = 0;

			// The loop ends as soon as RegEnumKeyEx returns anything but ERROR_SUCCESS. Running
			// past the last subkey index ends the scan this way, and any other enumeration error
			// also stops it at that point.
			while (enumResult == CA.IgInstallConstants.ERROR_SUCCESS)
			{
				// bufferSize is in-out for RegEnumKeyEx, which overwrites it with the length of
				// the name it returned, so it is reset before every call.
				uint bufferSize = 2001;

				enumResult = CA.UnmanagedCalls.RegEnumKeyEx(frameworkHandle, indexEnumerator, versionKeyBuffer, ref bufferSize, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref timestamp);

				if (enumResult == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					// The subkey is opened only to test that it can be read; the name alone
					// decides the property.
					if (CA.UnmanagedCalls.RegOpenKeyEx(frameworkHandle, versionKeyBuffer.ToString(), 0, CA.IgInstallConstants.KEY_QUERY_VALUE | registryHive, ref versionHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						// Upper-casing with the invariant culture makes an all-upper-case public
						// property name that does not depend on the machine's locale, so "v4"
						// always maps to DOTNETV4.
						String propertyName = "DOTNET" + versionKeyBuffer.ToString().ToUpper(CultureInfo.InvariantCulture);
						session[propertyName] = "1";
						session.Log(String.Format("Setting {0} to 1", propertyName));
						// Only the v4 subkey gets the 4.x detail. Its Client Version is preferred,
						// and Full is the fallback when Client has no value.
						if (versionKeyBuffer.ToString().Equals("v4", StringComparison.InvariantCultureIgnoreCase))
						{
							// GetRegistryValue is given the same view flag as the enumeration, so
							// each pass reads the Version from its own view.
							string version = CA.IgSearchRegistry.GetRegistryValue(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, frameworkKey + "\\" + versionKeyBuffer.ToString() + "\\Client", "Version", registryHive);

							if (String.IsNullOrEmpty(version))
							{
								version = CA.IgSearchRegistry.GetRegistryValue(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, frameworkKey + "\\" + versionKeyBuffer.ToString() + "\\Full", "Version", registryHive);
							}

							if (!String.IsNullOrEmpty(version))
							{
								try
								{
									// System.Version needs two to four numeric parts. Text like
									// "4.8.4084" parses; malformed text throws into the empty
									// catch below, which leaves only DOTNETV4 set for this subkey.
									System.Version proporVersion = new System.Version(version);
									System.Version net45Version = new System.Version(4, 5);
									// The comparison is component by component: 4.5.51209 and
									// 4.8.1 pass, 4.0.30319 does not. DOTNETV4.5 therefore means
									// 4.5 or later, not exactly 4.5.
									if (proporVersion >= net45Version)
									{
										propertyName = "DOTNETV4.5";
										session[propertyName] = "1";
										session.Log(String.Format("Setting {0} to 1", propertyName));

										// Release is read through the managed API in the 32-bit
										// view whatever registryHive holds, so both passes read
										// the same value. If the Full key is absent, net45RegKey
										// is null and the exception that follows lands in the
										// catch below.
										using (RegistryKey net45RegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(frameworkKey + "\\" + versionKeyBuffer.ToString() + "\\Full"))
										{
											// Convert.ToInt32 turns a missing Release value (null)
											// into 0, which passes neither threshold below.
											int releaseKey = Convert.ToInt32(net45RegKey.GetValue("Release"));

											// The thresholds add up rather than exclude each
											// other. A Release of at least 393295 also clears
											// 379893, so that machine gets both DOTNETV4.5.2 and
											// DOTNETV4.6.
											if (releaseKey >= 379893)
											{
												propertyName = "DOTNETV4.5.2";
												session[propertyName] = "1";
												session.Log(String.Format("Setting {0} to 1", propertyName));
											}

											if (releaseKey >= 393295)
											{
												propertyName = "DOTNETV4.6";
												session[propertyName] = "1";
												session.Log(String.Format("Setting {0} to 1", propertyName));
											}
										}
									}
								}
								catch (Exception) { }
							}
						}
					}

					CA.UnmanagedCalls.RegCloseKey(versionHandle);
				}

				// The index moves on even after a subkey fails to open, so one unreadable subkey
				// does not stop the scan of the rest.
				indexEnumerator++;
			}

			CA.UnmanagedCalls.RegCloseKey(frameworkHandle);
		}

		/// <summary>
		/// Turns the Windows Installer product state of productCode into a "1"/"0" property. Only
		/// INSTALLSTATE_DEFAULT counts as installed, so any other state, such as advertised or
		/// absent, gives "0". The action always returns Success.
		/// </summary>
		[CustomAction]
		public static ActionResult IsProductInstalled(Session session, string productCode, string propertyName)
		{
			session.Log("Checking if product with GUID {0} is installed", productCode);

			var installer = (WindowsInstaller.Installer)Activator.CreateInstance(Type.GetTypeFromProgID("WindowsInstaller.Installer"));
			if (CA.UnmanagedCalls.MsiQueryProductState(productCode) == CA.IgInstallConstants.INSTALLSTATE_DEFAULT)
			{
				session.Log("Product {0} found to be installed. Setting {1} to 1", productCode, propertyName);
				session[propertyName] = "1";
			}
			else
			{
				session.Log("Product {0} could not be found as installed. Setting {1} to 0", productCode, propertyName);
				session[propertyName] = "0";
			}

			session.Log("Exiting IsProductInstalled action");

			return ActionResult.Success;
		}

		/// <summary>
		/// Sets the ValidKey property, extracts product code, and sees if the supplied serial number is valid.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult ValidateKey(Session session)
		{
			// Checks the key in two stages. First the serial must match the volume-and-number
			// pattern, and its first four characters must fall inside one accepted prefix plus a
			// window of later volumes. Only then is the LicenseValidation call made, and a
			// non-empty product code from it marks the key valid. ValidKey is always written as
			// "1" or "0", and an exception leaves it "0" while the action still returns Success.
			bool isKeyValid = false;
			string productCode = string.Empty;
			try
			{
				// ProductPrefixes is split on commas, and each piece is checked on its own below.
				string[] productPrefixes = session["ProductPrefixes"].Split(',');
				int futureVolumesToSupport;

				// TryParse also fails on an empty property, so a missing FutureVolumesToSupport
				// also gets the default window.
				if (!int.TryParse(session["FutureVolumesToSupport"], out futureVolumesToSupport))
				{
					// There was an issue parsing the supplied amount of the number of volumes in the future that are supported by this installer.
					// So setting this to two. Note that Volume 2 and Volume 96 would appear to be related even though there are 93 different volumes between the two.
					futureVolumesToSupport = 2;
				}

				string serialNumber = session["INSTALL_SERIALNUM"];
				bool prefixFound = false;

				// The pattern is not anchored and its dashes are optional, so
				// "AB12-1234567-7654321" and "AB1212345677654321" both pass. The volume is then
				// always taken from the first four characters.
				if (Regex.IsMatch(serialNumber, @"\w\w\d\d-?\d{7}-?\d{7}"))
				{
					string volume = serialNumber.Substring(0, 4);

					foreach (string prefix in productPrefixes)
					{
						// Once one prefix has matched, the remaining prefixes are skipped.
						if (prefixFound)
						{
							break;
						}

						// Product prefix just hasn't been cleaned up yet to only be four characters. It has stuff like ", Prefix 2" along with it.
						if (Regex.IsMatch(prefix, @"\w\w\d\d"))
						{
							// The part after the first two characters must parse as an integer.
							// Otherwise int.Parse throws, the outer catch logs it and ValidKey
							// ends as "0".
							string prefixAlphaSection = prefix.Substring(0, 2);
							int prefixNumericSection = int.Parse(prefix.Substring(2));

							// The window is inclusive at both ends: prefix AB12 with
							// futureVolumesToSupport 2 accepts AB12, AB13 and AB14, compared
							// without regard to case. The "00" format pads single digits, so 5
							// gives AB05. A number above 99 gives three digits and can never equal
							// a four-character volume.
							for (int pre = 0; pre <= futureVolumesToSupport; pre++)
							{
								int preNum = prefixNumericSection + pre;

								if ((prefixAlphaSection + preNum.ToString("00")).Equals(volume, StringComparison.InvariantCultureIgnoreCase))
								{
									session.Log("Acceptable prefix found. Will validate the key");
									prefixFound = true;
								}
							}
						}
					}

					if (prefixFound)
					{
						// The validator is reached only after a prefix match. Whatever product
						// code it returns, even an empty one, is stored in _INSTALL_PROD_CODE
						// below.
						productCode = Validation.LicenseValidation.ValidateKey(serialNumber);

						if (!string.IsNullOrEmpty(productCode))
						{
							isKeyValid = true;
						}
					}
				}

				// Both properties are written only when no exception occurred. The serial is
				// trimmed and every dash removed, so "AB12-1234567-7654321 " becomes
				// "AB1212345677654321" and later steps see one form.
				session["_INSTALL_PROD_CODE"] = productCode;
				session["INSTALL_SERIALNUM"] = serialNumber.Trim().Replace("-", string.Empty);
			}
			catch (Exception ex)
			{
				session.Log(ex.ToString());
			}

			if (isKeyValid)
			{
				session["ValidKey"] = "1";
			}
			else
			{
				session["ValidKey"] = "0";
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Passes CustomActionData unchanged to the CallSllCra32 routine and only logs the result.
		/// A false return and an exception are both logged, and the action returns Success either
		/// way, so this step never stops the install.
		/// </summary>
		[CustomActionAttribute]
		public static ActionResult CallSSLCRA32(Session session)
		{
			try
			{
				session.Log("Starting SSLCRA32");
				session.Log("Calling SSLCRA32 with product string " + session["CustomActionData"]);

				if (CallSLLCRA.SSLCRA.CallSllCra32(session["CustomActionData"]))
				{
					session.Log("SSLCRA32 call successful.");
				}
				else
				{
					session.Log("SSLCRA32 call unsuccessful.");
				}
			}
			catch (Exception callException)
			{
				session.Log("SSLCRA32 call unsuccessful.");
				session.Log("Caught exception:");
				session.Log(callException.ToString());
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Sets a feature state based on CustomActionData.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult SetFeatureState(Session session)
		{
			// Expects the SetFeatureState property as "FeatureName,State", where State is the
			// numeric InstallState value cast directly: "Docs,3" requests Docs as
			// InstallState.Local, which is 3. A missing second part or a non-numeric state throws,
			// and the action returns Failure.
			try
			{
				string[] features = session["SetFeatureState"].Split(',');
				string featureName = features[0];
				int featureState = Int32.Parse(features[1]);

				session.Log("Setting feature {0} to state {1}", featureName, featureState);

				session.Features[featureName].RequestState = (InstallState)featureState;
			}
			catch (Exception callException)
			{
				session.Log("Caught exception:");
				session.Log(callException.ToString());
				session.Log("Setting feature state failed.");

				return ActionResult.Failure;
			}

			session.Log("Set feature state successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Searches the Infragistics\Installer registry key for a product.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomActionAttribute]
		public static ActionResult SearchProductCodeRegistryKeys(Session session)
		{
			// Copies values stored for this ProductCode under the Installer key in
			// HKEY_CLASSES_ROOT back into properties such as USERNAME and INSTALL_SERIALNUM. It
			// then fills the product GUID properties from the default value of each ProductID key
			// for this product's major.minor version. A property is overwritten only when both key
			// and value exist, otherwise it keeps its prior value. Errors are logged and the
			// action returns Success.
			try
			{
				// Read in registry information
				RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\Installer\{0}", session["ProductCode"]), false);

				// A missing key, as on a first install, skips these copies and leaves the
				// properties untouched.
				if (regKey != null)
				{
					SearchProductCodeRegistryKeysHelper(session, regKey, "COMPANYNAME", "CompanyName");
					SearchProductCodeRegistryKeysHelper(session, regKey, "USERNAME", "UserName");
					SearchProductCodeRegistryKeysHelper(session, regKey, "INSTALL_SERIALNUM", "SerialNumber");
					SearchProductCodeRegistryKeysHelper(session, regKey, "_INSTALL_PROD_CODE", "InstallProdCode");
					SearchProductCodeRegistryKeysHelper(session, regKey, "AGREE_AND_INSTALL_OFFICE_2007_UI", "AgreeAndInstallOffice2007UI");

					regKey.Close();
				}

				// Only the first two parts are used: ProductVersion "16.2.20162.1000" gives
				// "16.2", which fills the Version{0} segment of every path below. A version with a
				// single part makes the indexing throw, so all the lookups below are skipped and
				// the catch logs the exception.
				string[] versionNumbers = session["ProductVersion"].Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
				string version = versionNumbers[0] + "." + versionNumbers[1];

				//ASP.NET
				RegistryKey netAspKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x\Version{0}\ProductID", version), false);
				// String.Empty as the value name makes the helper read the key's default value.
				// The helper accepts a null key, which OpenSubKey returns for an absent path, so
				// each null check here only guards Close.
				SearchProductCodeRegistryKeysHelper(session, netAspKey, "_ASPNETPRODUCTGUID", String.Empty);

				if (netAspKey != null)
				{
					netAspKey.Close();
				}

				//Core
				RegistryKey netKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, netKey, "_NETPRODUCTGUID", String.Empty);

				if (netKey != null)
				{
					netKey.Close();
				}

				//Select
				RegistryKey selectKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Full\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, selectKey, "_SELECTPRODUCTGUID", String.Empty);

				if (selectKey != null)
				{
					selectKey.Close();
				}

				//NetTestAdvantage
				RegistryKey netTaKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics.NET.TestAdvantage\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, netTaKey, "_TAQTPPRODUCTGUID", String.Empty);

				if (netTaKey != null)
				{
					netTaKey.Close();
				}

				//TestAdvantage
                RegistryKey taKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\TestAdvantage\RFT\CLR20\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, taKey, "_TARFTPRODUCTGUID", String.Empty);

				if (taKey != null)
				{
					taKey.Close();
				}

				//Ultimate
				RegistryKey ultKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, ultKey, "_ULTIMATEPRODUCTGUID", String.Empty);

				if (ultKey != null)
				{
					ultKey.Close();
				}

				//WEB CLIENT
				RegistryKey webKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, webKey, "_WEBCLIENTPRODUCTGUID", String.Empty);

				if (webKey != null)
				{
					webKey.Close();
				}

				//WIN CLIENT
				RegistryKey winKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, winKey, "_WINCLIENTPRODUCTGUID", String.Empty);

				if (winKey != null)
				{
					winKey.Close();
				}

				//WIN
				RegistryKey winSuiteKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, winSuiteKey, "_WINPRODUCTGUID", String.Empty);

				if (winSuiteKey != null)
				{
					winSuiteKey.Close();
				}

				//WPFDataVisualization
				RegistryKey dvKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\WPFDV\CLR4x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, dvKey, "_WPFDVPRODUCTGUID", String.Empty);

				if (dvKey != null)
				{
					dvKey.Close();
				}

				//WPF
				RegistryKey wpfKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\NetAdvantage\Net\Self\WPF\CLR3x\Version{0}\ProductID", version), false);
				SearchProductCodeRegistryKeysHelper(session, wpfKey, "_WPFRODUCTGUID", String.Empty);

				if (wpfKey != null)
				{
					wpfKey.Close();
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
				session.Log("Searching for registry value failed.");
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Helper to searches the Infragistics\Installer registry key for a GUID.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		private static void SearchProductCodeRegistryKeysHelper(Session session, RegistryKey key, string propertyName, string registryValue)
		{
			// Copies one value into a property through ToString, so a DWORD 1 becomes "1". A null
			// key or a missing value leaves the property unchanged rather than clearing it.
			if (key != null)
			{
				object regKeyObj = key.GetValue(registryValue);
				if (regKeyObj != null)
				{
					session[propertyName] = regKeyObj.ToString();
				}
			}
		}

		/// <summary>
		/// Set a value in the registry based on CustomActionData.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult SetRegistryValue(Session session)
		{
			try
			{
				// CustomActionData is "keyName,valueName,value", for example
				// "HKEY_CURRENT_USER\Software\Foo,Enabled,1". keyName must start with a full root
				// name, because Registry.SetValue finds the root from that text and creates the
				// key if it is missing. No part may contain a comma. Fewer than three parts
				// throws, which returns Failure, and the string value is stored as a string.
				String[] customActionData = session["CustomActionData"].Split(',');
				session.Log("CustomActionData: ", session["CustomActionData"]);
				session.Log("Setting registry key {0}, value {1} to {2}", customActionData[0], customActionData[1], customActionData[2]);
				Registry.SetValue(customActionData[0], customActionData[1], customActionData[2]);
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
				session.Log("Setting Registry Value failed.");
				return ActionResult.Failure;
			}

			session.Log("Set registry value successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Maps the leading root name of a registry path, short or full, to the native predefined
		/// handle. The test is a case-sensitive prefix match, so "HKCU\Software" and
		/// "HKEY_CURRENT_USER\Software" both give HKEY_CURRENT_USER. Text that matches no prefix,
		/// including lower-case "hkcu", falls back to HKEY_LOCAL_MACHINE.
		/// </summary>
		private static UIntPtr GetRegPointerByKey(string regKey)
		{
			if (regKey.StartsWith("HKCR") || regKey.StartsWith("HKEY_CLASSES_ROOT"))
			{
				return CA.IgInstallConstants.HKEY_CLASSES_ROOT;
			}
			else if (regKey.StartsWith("HKCU") || regKey.StartsWith("HKEY_CURRENT_USER"))
			{
				return CA.IgInstallConstants.HKEY_CURRENT_USER;
			}
			else if (regKey.StartsWith("HKLM") || regKey.StartsWith("HKEY_LOCAL_MACHINE"))
			{
				return CA.IgInstallConstants.HKEY_LOCAL_MACHINE;
			}
			else if (regKey.StartsWith("HKU") || regKey.StartsWith("HKEY_USERS"))
			{
				return CA.IgInstallConstants.HKEY_USERS;
			}
			else if (regKey.StartsWith("HKCC") || regKey.StartsWith("HKEY_CURRENT_CONFIG"))
			{
				return CA.IgInstallConstants.HKEY_CURRENT_CONFIG;
			}
			else if (regKey.StartsWith("HKPD") || regKey.StartsWith("HKEY_PERFORMANCE_DATA"))
			{
				return CA.IgInstallConstants.HKEY_PERFORMANCE_DATA;
			}
			else if (regKey.StartsWith("HKDD") || regKey.StartsWith("HKEY_DYN_DATA"))
			{
				return CA.IgInstallConstants.HKEY_DYN_DATA;
			}

			return CA.IgInstallConstants.HKEY_LOCAL_MACHINE;
		}

		/// <summary>
		/// Queries a 64bit Registry value.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <param name="CustomActionData - format is registry to look in, property name, default value">Property to hold the value found in registry</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult RegistrySearch64(Session session)
		{
			// Reads one registry value into a property. The RegistrySearch64 property supplies
			// five comma-separated fields: root, key path, value name, property name and default
			// value. A 64-bit system reads the 64-bit view and a 32-bit system the 32-bit view. A
			// missing key or value sets the default and returns Success; too few fields or any
			// other exception returns Failure. For example, "HKLM,SOFTWARE\Foo,Path,FOOPATH,none"
			// sets FOOPATH to the Path value or to "none".
			session.Log("Starting RegistrySearch64 action");

			try
			{
				String[] customActionData = session["RegistrySearch64"].Split(',');
				session.Log("RegistrySearch64 property: ", session["RegistrySearch64"]);
				UIntPtr registryHandle = UIntPtr.Zero;
				// The first field only needs a root-name prefix, since it goes through
				// GetRegPointerByKey. Fields are not trimmed, so a space after a comma becomes
				// part of the next field.
				UIntPtr regPointer = GetRegPointerByKey(customActionData[0]);
				string regKey = customActionData[1];
				String registryValueName = customActionData[2];
				String propertyName = customActionData[3];
				String propertyValue = customActionData[4];
				uint _keyType = 0;

				if (CA.UnmanagedCalls.Is64Bit())
				{
					if (CA.UnmanagedCalls.RegOpenKeyEx(regPointer, regKey, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_64KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						StringBuilder _valueData = new StringBuilder(2048);
						// _valueSize starts at the buffer capacity and is passed by reference, so
						// RegQueryValueEx learns how much room it has and reports back the size it
						// used.
						int _valueSize = _valueData.Capacity;

						if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, registryValueName, 0, ref _keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
						{
							session[propertyName] = _valueData.ToString();
							session.Log("Read the key successfully.");
							return ActionResult.Success;
						}
						else
						{
							session[propertyName] = propertyValue;
							session.Log("Failed to find the key. Setting to default value.");
							return ActionResult.Success;
						}
					}
					else
					{
						session[propertyName] = propertyValue;
						session.Log("Failed to find the key. Setting to default value.");
						return ActionResult.Success;
					}
				}
				else
				{
					//system is 32 bit
					if (CA.UnmanagedCalls.RegOpenKeyEx(regPointer, regKey, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						StringBuilder _valueData = new StringBuilder(2048);
						int _valueSize = _valueData.Capacity;
						uint keyType = 0;

						if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, registryValueName, 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
						{
							session[propertyName] = _valueData.ToString();
							session.Log("Read the key successfully.");
							return ActionResult.Success;
						}
						else
						{
							session[propertyName] = propertyValue;
							session.Log("Failed to find the value. Setting to default value.");
							return ActionResult.Success;
						}
					}
					else
					{
						session[propertyName] = propertyValue;
						session.Log("Failed to find the key. Setting to default value.");
						return ActionResult.Success;
					}
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
				session.Log("Getting 64bit Registry Value failed.");

				return ActionResult.Failure;
			}
		}

		/// <summary>
		/// Checks to see if a passed in registry key exists.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <param name="CustomActionData - format is key, property to set if key exists">Property to set if key exists, 1 or 0</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult CheckRegistryKeyExistence(Session session)
		{
			// Takes its input from RegistryKeyExistenceInput: root, key path, property name and an
			// optional platform of "All", "64bit" or "32bit" (default "All"), each trimmed. The
			// property is set to "1" when the key opens and is never set to "0", so a value set
			// earlier survives a miss. Only an exception returns Failure.
			session.Log("Starting registry key existence check...");

			try
			{
				String[] customActionData = session["RegistryKeyExistenceInput"].Split(',');
				session.Log("RegistryKeyExistenceInput: ", session["RegistryKeyExistenceInput"]);
				UIntPtr registryHandle = UIntPtr.Zero;
				UIntPtr regPointer = GetRegPointerByKey(customActionData[0].Trim());
				string regKey = customActionData[1].Trim();
				String propertyName = customActionData[2].Trim();
				String platform = customActionData.Length >= 4 ? customActionData[3].Trim() : "All";

				// Because && binds tighter than ||, this reads All || (64bit && Is64Bit()). "All"
				// always takes this branch and opens the 64-bit view, and "64bit" takes it only on
				// a 64-bit system.
				if (platform.Equals("All", StringComparison.OrdinalIgnoreCase) || platform.Equals("64bit", StringComparison.OrdinalIgnoreCase) && CA.UnmanagedCalls.Is64Bit())
				{
					if (CA.UnmanagedCalls.RegOpenKeyEx(regPointer, regKey, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_64KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						session[propertyName] = "1";
						session.Log("The provided input registry key exists!");
					}
					else
					{
						session.Log("The provided input registry key DOES NOT exist!");
					}

					return ActionResult.Success;
				}
				else if (platform.Equals("All", StringComparison.OrdinalIgnoreCase) || platform.Equals("32bit", StringComparison.OrdinalIgnoreCase))
				{
					if (CA.UnmanagedCalls.RegOpenKeyEx(regPointer, regKey, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						session[propertyName] = "1";
						session.Log("The provided input registry key exists!");
					}
					else
					{
						session.Log("The provided input registry key DOES NOT exist!");
					}

					return ActionResult.Success;
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
				session.Log("CheckRegistryKeyExistence failed!");

				return ActionResult.Failure;
			}

			session.Log("Ending registry key existence check. Did not find the specified registry key.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Removes the Installer ProductCode key that was added during the custom install.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult RemoveInstallerProductCodeKey(Session session)
		{
			// Deletes this product's subtree under the Installer key in HKEY_CLASSES_ROOT, then
			// deletes the Installer key itself once no product subkeys remain under it. A missing
			// key at any level is skipped, and an exception returns Failure.
			session.Log("Starting RemoveInstallerProductCodeKey action.");
			session.Log("Removing Installer Product Code key.");

			try
			{
				string productCode = session["ProductCode"];

				// Both levels are opened writable, because deleting a subkey needs write access on
				// its parent.
				RegistryKey registryKeyClassHive = Registry.ClassesRoot.OpenSubKey(string.Format(@"Infragistics"), true);

				if (registryKeyClassHive != null)
				{
					RegistryKey registryKeyInstaller = registryKeyClassHive.OpenSubKey("Installer", true);
					if (registryKeyInstaller != null)
					{
						// The product subkey is opened only to test that it exists, because
						// DeleteSubKeyTree throws for a subkey that is not there.
						if (registryKeyInstaller.OpenSubKey(productCode, true) != null)
						{
							registryKeyInstaller.DeleteSubKeyTree(productCode);
						}

						// The count is taken after the delete, so it shows what other products
						// still keep under Installer; the key goes only when that is nothing.
						if (registryKeyInstaller.GetSubKeyNames().Length == 0)
						{
							registryKeyClassHive.DeleteSubKeyTree("Installer");
						}
					}

					registryKeyClassHive.Close();
				}
			}
			catch (Exception ex)
			{
				session.Log(String.Format("Exception caught: {0}", ex.ToString()));
				return ActionResult.Failure;
			}

			session.Log("Finished RemoveInstallerProductCodeKey action successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Removes the single file MSI and its folder if the folder is left empty.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult RemoveSingleFileMsi(Session session)
		{
			// Deletes the MSI file named by IgMsiName from IgMsiFolder, then removes the folder
			// only when no files and no subfolders remain. Errors are logged and never fail the
			// install.
			string fileName = string.Empty;
			string msiFolderPath = string.Empty;
			try
			{
				msiFolderPath = session["IgMsiFolder"];
				fileName = session["IgMsiName"];

				// File.Delete does not throw when the file is already gone, so a repeated run
				// still reaches the empty-folder check.
				File.Delete(Path.Combine(msiFolderPath, fileName));

				if (Directory.GetFiles(msiFolderPath).Length == 0 && Directory.GetDirectories(msiFolderPath).Length == 0)
				{
					Directory.Delete(msiFolderPath);
				}
			}
			catch (Exception ex)
			{
				session.Log("Exception caught while trying to clean up {0}", fileName);
				session.Log(ex.ToString());
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Adds installer information.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult AddInstallerInfo(Session session)
		{
			// Collects id, name, version, install type, install level, whether the default path
			// was changed and the feature list, and passes them to a Feedback object under one id.
			// For a patch the id is the PatchId from the PatchPackage table, otherwise the
			// ProductCode. Any exception returns Failure.
			try
			{
				session.Log("Starting AddInstallerInfo action.");
				string id;
				if (!string.IsNullOrEmpty(session["PATCH"]))
				{
					// ExecuteScalar returns the first field of the first row, so when several
					// patches are listed only one PatchId is used.
					id = session.Database.ExecuteScalar("SELECT PatchId FROM PatchPackage").ToString();
				}
				else
				{
					id = session["ProductCode"];
				}
				string installType = session["InstallType"];
				bool defaultPathChanged = DefaultPathChanged(installType, session);
				string featuresList = GetFeaturesList(session);
				string igInstallMode = session["IGINSTALLMODE"];

				Feedback feedback = new Feedback();

				feedback.AddInstallerInformation(id);
				feedback.AddInstallerElement(id, "Name", session["ProductName"]);
				feedback.AddInstallerElement(id, "Version", session["ProductVersion"]);
				feedback.AddInstallerElement(id, "InstallType", installType);
				feedback.AddInstallerElement(id, "InstallLevel", igInstallMode);
				feedback.AddInstallerElement(id, "DefaultPathChanged", defaultPathChanged.ToString());
				feedback.AddInstallerFeaturesElement(id, featuresList);
			}
			catch (Exception ex)
			{
				session.Log(string.Format("Exception caught: {0}", ex.ToString()));
				return ActionResult.Failure;
			}

			session.Log("Finished AddInstallerInfo action successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Compares INSTALLDIR with the default location for the install type using ordinal,
		/// case-sensitive equality, so different casing or a missing trailing backslash counts as a
		/// change. Samples installs accept either the common or the user documents folder plus the
		/// fixed subfolder. Every other type compares against that subfolder in the 32-bit Program
		/// Files folder.
		/// </summary>
		private static bool DefaultPathChanged(string installType, Session session)
		{
			if (installType.Equals("Samples", StringComparison.InvariantCultureIgnoreCase))
			{
				// Path.Combine with a subfolder that ends in a backslash makes the default end in
				// one too, so "D:\Docs" becomes D:\Docs, the subfolder and a closing backslash.
				// That matches the trailing separator installer directory properties carry.
				string defaultCommonDocumentsLocation = Path.Combine(session["COMMON_DOCUMENTS_LOC"], @"Infragistics\");
				string defaultUserDocumentsLocation = Path.Combine(session["USER_DOCUMENTS_LOC"], @"Infragistics\");

				if (session["INSTALLDIR"].Equals(defaultCommonDocumentsLocation) || session["INSTALLDIR"].Equals(defaultUserDocumentsLocation))
				{
					return false;
				}

				return true;				
			}

			string programFiles;
			// On a 64-bit system the default is compared under ProgramFiles(x86), read from the
			// environment. On a 32-bit system the ProgramFiles special folder is the only Program
			// Files folder.
			if (CA.UnmanagedCalls.Is64Bit())
			{
				programFiles = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
			}
			else
			{
				programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			}
			string defaultInstallDir = session["INSTALLDIR"];
			string defaultProgramFilesLocation = Path.Combine(programFiles, @"Infragistics\");

			if (defaultInstallDir.Equals(defaultProgramFilesLocation))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds a comma-separated feature list whose source depends on the phase. For a patch it
		/// lists features currently installed locally; on a first install it copies ADDLOCAL as it
		/// stands; in maintenance it lists features whose request is Local or Unknown. The trailing
		/// comma is trimmed, so "Core,Docs," becomes "Core,Docs".
		/// </summary>
		private static string GetFeaturesList(Session session)
		{
			string featuresList = string.Empty;

			if (!string.IsNullOrEmpty(session["PATCH"]))
			{
				foreach (FeatureInfo feature in session.Features)
				{
					if (feature.CurrentState == InstallState.Local)
					{
						featuresList += feature.Name + ",";
					}
				}
			}
			else if (string.IsNullOrEmpty(session["Installed"]))
			{
				featuresList = session["ADDLOCAL"];
			}
			else
			{
				foreach (FeatureInfo feature in session.Features)
				{
					if (feature.RequestState == InstallState.Local || feature.RequestState == InstallState.Unknown)
					{
						featuresList += feature.Name + ",";
					}
				}
			}
			
			return featuresList.TrimEnd(new char[] { ',' });
		}

		/// <summary>
		/// Searches for the HelpLibrary2.LocalStore keys and sets a property value indicating if this key exists.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpLocalStoreSearch(Session session)
		{
			// Sets HELPLOCALSTORE to "1" only when the LocalStore value under the Help v1.0 key
			// names a folder that exists. A missing key, a missing value or an absent folder sets
			// "0". The two branches differ only in the registry view, 64-bit on a 64-bit system
			// and 32-bit otherwise, and every path returns Success.
			session.Log("Begin MSHelpLocalStoreSearch");
			
			// Use the 64-bit registry view
			if (CA.UnmanagedCalls.Is64Bit())
			{
				UIntPtr registryHandle = UIntPtr.Zero;
				uint keyType = 0;
				if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Help\\v1.0", 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_64KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					StringBuilder _valueData = new StringBuilder(2048);
					int _valueSize = _valueData.Capacity;

					if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "LocalStore", 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						// The path is checked on disk, so a value pointing to a removed folder
						// still counts as not found.
						if (Directory.Exists(_valueData.ToString()))
						{
							session["HELPLOCALSTORE"] = "1";
							session.Log("Found the MSHelp Local Help Store successfully.");
							return ActionResult.Success;
						}
						else
						{
							session["HELPLOCALSTORE"] = "0";
							session.Log("Failed to find the MSHelp Local Help Store.");
							return ActionResult.Success;
						}
					}
					else
					{
						session["HELPLOCALSTORE"] = "0";
						session.Log("Failed to find the MSHelp Local Help Store.");
						return ActionResult.Success;
					}
				}
				else
				{
					session["HELPLOCALSTORE"] = "0";
					session.Log("Failed to find the MSHelp Local Help Store.");
					return ActionResult.Success;
				}
			}

			// Use the 32-bit registry view
			else
			{
				UIntPtr registryHandle = UIntPtr.Zero;
				uint keyType = 0;
				if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Help\\v1.0", 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					StringBuilder _valueData = new StringBuilder(2048);
					int _valueSize = _valueData.Capacity;

					if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "LocalStore", 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						if (Directory.Exists(_valueData.ToString()))
						{
							session["HELPLOCALSTORE"] = "1";
							session.Log("Found the MSHelp Local Help Store successfully.");
							return ActionResult.Success;
						}
						else
						{
							session["HELPLOCALSTORE"] = "0";
							session.Log("Failed to find the MSHelp Local Help Store.");
							return ActionResult.Success;
						}
					}
					else
					{
						session["HELPLOCALSTORE"] = "0";
						session.Log("Failed to find the MSHelp Local Help Store.");
						return ActionResult.Success;
					}
				}
				else
				{
					session["HELPLOCALSTORE"] = "0";
					session.Log("Failed to find the MSHelp Local Help Store.");
					return ActionResult.Success;
				}
			}
		}

		/// <summary>
		/// Library for MSHelpContentStore
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpContentStoreSearch(Session session)
		{
			// Checks the help catalog key for one release and records "1" or "0" in
			// HELPCONTENTSTORE. The helper's bool result is not needed, because the helper sets
			// the property itself.
			session.Log("Begin MSHelpContentStoreSearch");

			// Check for VS2012 version (v2.0)
			MSHelpContentStoreSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.0\\Catalogs\\VisualStudio11", "HELPCONTENTSTORE");

			return ActionResult.Success;
		}

		/// <summary>
		/// Library for MSHelpContentStore for Visual Studio 2013
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpContentStoreV21Search(Session session)
		{
			// Same check against the v2.1 catalog key, recorded in HELPCONTENTSTORE21 so each
			// release keeps its own flag.
			session.Log("Begin MSHelpContentStoreV21Search");

			// Check for VS2013 version (v2.1)
			MSHelpContentStoreSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.1\\Catalogs\\VisualStudio12", "HELPCONTENTSTORE21");

			return ActionResult.Success;
		}

		/// <summary>
		/// Library for MSHelpContentStore for Visual Studio 2015
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpContentStoreV22Search(Session session)
		{
			// Same check for the v2.2 catalog key, recorded in HELPCONTENTSTORE22.
			session.Log("Begin MSHelpContentStoreV22Search");

			MSHelpContentStoreSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.2\\Catalogs\\VisualStudio14", "HELPCONTENTSTORE22");

			return ActionResult.Success;
		}

		/// <summary>
		/// Reads LocationPath from keyToSearch in the 32-bit view only. It sets propertyToSet to
		/// "1" when that folder exists and to "0" on any miss, and returns the same answer as a
		/// bool.
		/// </summary>
		private static bool MSHelpContentStoreSearchHelper(Session session, string keyToSearch, string propertyToSet)
		{
			UIntPtr registryHandle = UIntPtr.Zero;
			uint keyType = 0;
			if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, keyToSearch, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
			{
				StringBuilder _valueData = new StringBuilder(2048);
				int _valueSize = _valueData.Capacity;

				if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "LocationPath", 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					// Directory.Exists does not expand environment variables, so the %ProgramData%
					// token is replaced with a fixed path first. Any other variable in the value
					// stays as it is, and the folder then tests as absent.
					_valueData.Replace("%ProgramData%", "C:\\ProgramData");
					if (Directory.Exists(_valueData.ToString()))
					{
						session[propertyToSet] = "1";
						session.Log("Found the MSHelp Content Help Store from {0} successfully.", keyToSearch);
						return true;
					}
					else
					{
						session[propertyToSet] = "0";
						session.Log("Failed to find the MSHelp Content Help Store from {0}", keyToSearch);
						return false;
					}
				}
				else
				{
					session[propertyToSet] = "0";
					session.Log("Failed to find the MSHelp Content Help Store from {0}.", keyToSearch);
					return false;
				}
			}
			else
			{
				session[propertyToSet] = "0";
				session.Log("Failed to find the MSHelp Content Help Store from {0}.", keyToSearch);
				return false;
			}
		}

		/// <summary>
		/// Gets the MSHelp1 version
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelp1VersionCheck(Session session)
		{
			// Sets MSHV1VERSION from the help library manager executable found in the AppRoot
			// folder. AppRoot must end with a separator, because the file name is appended
			// directly. When AppRoot is not found the property is left unset. There is no try
			// block, so if the executable is missing, the exception from GetVersionInfo leaves the
			// action.
			session.Log("Starting MSHelp1VersionCheck action");
			//Get the library manager path
			string path = GetMSHelp1Path();
			
			if (!String.IsNullOrEmpty(path))
			{
                session.Log("Path retrieved");
				path += "HelpLibManager.exe";
				FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);

				session["MSHV1VERSION"] = version.ProductBuildPart.ToString();

                session.Log("MSHelp1 Version found is " + version.ProductBuildPart.ToString());
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Gets the library manager path
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpx64Search(Session session)
		{
			// Stores the help library manager's AppRoot folder in HELPLIBRARYMANAGER, or "0" when
			// it is not registered, so the property serves both as a found flag and as a path.
			session.Log("Starting MSHelpx64Search action");
			string helpLibraryManagerPath = GetMSHelp1Path();

			//Not installed
			if (string.IsNullOrEmpty(helpLibraryManagerPath))
			{
				session["HELPLIBRARYMANAGER"] = "0";
				session.Log("Failed to find the help library manager.");
				return ActionResult.Success;
			}

			// The help library manager is installed
			session["HELPLIBRARYMANAGER"] = helpLibraryManagerPath;
			session.Log("Found the help library manager successfully.");
			return ActionResult.Success;
		}

		// Helper method to get the path to mshelp1 installation.
		private static string GetMSHelp1Path()
		{
			// Returns the AppRoot value under the Help v1.0 key, or an empty string when the key
			// or value is missing. A 64-bit system reads only the 64-bit view and a 32-bit system
			// only the 32-bit view; the two are never both tried.
			string helpLibraryManagerPath = string.Empty;
			UIntPtr registryHandle = UIntPtr.Zero;
			uint keyType = 0;                    
			uint keyType32 = 0;

			//Check 64 bit
			if (CA.UnmanagedCalls.Is64Bit())
			{
				if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Help\\v1.0", 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_64KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					StringBuilder _valueData = new StringBuilder(2048);
					int _valueSize = _valueData.Capacity;

					if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "AppRoot", 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
					{
						helpLibraryManagerPath = _valueData.ToString();
					}
				}
			}

				//Check 32 bit
			else if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Help\\v1.0", 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
			{
				StringBuilder _valueData = new StringBuilder(2048);
				int _valueSize = _valueData.Capacity;

				if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "AppRoot", 0, ref keyType32, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					helpLibraryManagerPath = _valueData.ToString();
				}
			}
			//Return value
			return helpLibraryManagerPath;
		}

		/// <summary>
		/// Searches the registry for MSHV2 x86 and x64 application paths and sets property MSHV2 if found.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpViewer2AppSearch(Session session)
		{
			// Fills HELPLIBRARYMANAGER2 with the AppRoot of the v2.0 help key, or with "0".
			session.Log("Starting MSHV2Search action");

			// Check for VS2012 version (v2.0)
			MSHelpViewer2AppSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.0", "HELPLIBRARYMANAGER2");
			
			return ActionResult.Success;
		}

		/// <summary>
		/// Searches the registry for MSHV2 x86 and x64 application paths in VS 2013
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpViewer21AppSearch(Session session)
		{
			// Same lookup for v2.1. Each release writes its own property, so several can be
			// detected in one install.
			session.Log("Starting MSHV21Search action");

			// Check for VS2013 version (v2.1)
			MSHelpViewer2AppSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.1", "HELPLIBRARYMANAGER21");

			return ActionResult.Success;
		}

		/// <summary>
		/// Searches the registry for MSHV2 x86 and x64 application paths in VS 2015
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult MSHelpViewer22AppSearch(Session session)
		{
			// Same lookup for the v2.2 key into HELPLIBRARYMANAGER22.
			session.Log("Starting MSHV22Search action");

			MSHelpViewer2AppSearchHelper(session, "SOFTWARE\\Microsoft\\Help\\v2.2", "HELPLIBRARYMANAGER22");

			return ActionResult.Success;
		}

		/// <summary>
		/// Reads AppRoot from keyToSearch in the 32-bit view only and stores the path itself in
		/// propertyToSet, or "0" when the key or value is missing. Callers must therefore test for
		/// "0", not for an empty value.
		/// </summary>
		private static bool MSHelpViewer2AppSearchHelper(Session session, string keyToSearch, string propertyToSet)
		{
			// Check the 32-bit registry view.
			UIntPtr registryHandle = UIntPtr.Zero;
			uint keyType = 0;
			if (CA.UnmanagedCalls.RegOpenKeyEx(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, keyToSearch, 0, CA.IgInstallConstants.KEY_QUERY_VALUE | CA.IgInstallConstants.KEY_WOW64_32KEY, ref registryHandle) == CA.IgInstallConstants.ERROR_SUCCESS)
			{
				StringBuilder _valueData = new StringBuilder(2048);
				int _valueSize = _valueData.Capacity;

				if (CA.UnmanagedCalls.RegQueryValueEx(registryHandle, "AppRoot", 0, ref keyType, _valueData, ref _valueSize) == CA.IgInstallConstants.ERROR_SUCCESS)
				{
					session[propertyToSet] = _valueData.ToString();
					session.Log("Found the help library 2.0 manager successfully from {0}.", keyToSearch);
					return true;
				}
				else
				{
					session[propertyToSet] = "0";
					session.Log("Failed to find the help library 2.0 manager from {0}.", keyToSearch);
					return false;
				}
			}
			else
			{
				session[propertyToSet] = "0";
				session.Log("Failed to find the help library 2.0 manager from {0}.", keyToSearch);
				return false;
			}
		}

		/// <summary>
		/// Gets the version number of a patch installed on the system.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult CheckPatchIsNewer(Session session)
		{
			// Compares the revision stored as VersionNumber in this product's Installer key with
			// the RevisionNumber property, both parsed as integers: stored "3" and RevisionNumber
			// "5" give PATCHISNEWER "1", and an equal or lower number gives "0". When the key or
			// value is missing, or parsing throws, PATCHISNEWER is left unset and Success is still
			// returned.
			session.Log("Starting CheckPatchIsNewer action");

			try
			{
				// Read in registry information
				RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(String.Format(@"Infragistics\Installer\{0}", session["ProductCode"]), false);

				if (regKey != null)
				{
					object regKeyObj = regKey.GetValue("VersionNumber");

					if (regKeyObj != null)
					{
						int currentRevision = int.Parse(regKeyObj.ToString());
						int newRevision = int.Parse(session["RevisionNumber"]);

						// Strictly greater, so reapplying the same revision counts as not newer.
						if (newRevision > currentRevision)
						{
							session["PATCHISNEWER"] = "1";
							return ActionResult.Success;
						}
						else
						{
							session["PATCHISNEWER"] = "0";
							return ActionResult.Success;
						}
					}

					regKey.Close();
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
				session.Log("Searching for PatchIsNewer failed.");
			}

			return ActionResult.Success;
		}


		/// <summary>
		/// Check for a IIS website name.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult CheckForIISWebsite(Session session)
		{
			// Looks for a site whose name equals DEFAULT_WEBSITE_NAME, using ordinal,
			// case-sensitive equality, and sets IISWEBSITE_FOUND to "1" on a match. The IIS major
			// version picks the API: 7 or later lists sites through ServerManager, and anything
			// lower, including an unreadable version, uses the metabase through ADSI. A miss, an
			// empty input or an exception sets "0" after the site names seen are logged.
			List<string> websiteNames = new List<string>();
			try
			{
				string websiteToFind = session["DEFAULT_WEBSITE_NAME"];
				if (!string.IsNullOrEmpty(websiteToFind))
				{
					session.Log("IIS Website being searched for: " + websiteToFind);
					UIntPtr regHandle = CA.IgInstallConstants.HKEY_LOCAL_MACHINE;
					int versionNumber;

					string versionString = null;
					// MajorVersion is read from the 32-bit view first, and from the 64-bit view
					// only when that read gives null.
					versionString = CA.IgSearchRegistry.GetRegistryValue(regHandle, @"Software\Microsoft\InetStp", "MajorVersion", CA.IgInstallConstants.KEY_WOW64_32KEY);

					if (versionString == null)
					{
						versionString = CA.IgSearchRegistry.GetRegistryValue(regHandle, @"Software\Microsoft\InetStp", "MajorVersion", CA.IgInstallConstants.KEY_WOW64_64KEY);
					}

					if (versionString == null)
					{
						versionNumber = 0;
					}
					else
					{
						// A non-numeric value leaves versionNumber at 0, the same as a missing
						// one, which selects the older API below.
						Int32.TryParse(versionString, out versionNumber);
					}

					if (versionNumber >= 7)
					{
						session.Log("IIS 7 or later found.");
						
						ServerManager iisManager = new ServerManager();
						// The using block disposes the ServerManager even on the early return from
						// inside the loop.
						using(iisManager)
						{
							foreach(Site site in iisManager.Sites)
							{
								if(site.Name.Equals(websiteToFind))
								{
									session.Log("Found website: " + websiteToFind);
									session["IISWEBSITE_FOUND"] = "1";
									return ActionResult.Success;
								}
								else
								{
									websiteNames.Add(site.Name);
								}
							}
						}
					}
					else
					{
						// Only children of schema class IIsWebServer are sites. Their
						// ServerComment holds the display name that is compared.
						DirectoryEntry root = new DirectoryEntry("IIS://localhost/w3svc");
						foreach (DirectoryEntry child in root.Children) 
						{
							if (child.SchemaClassName == "IIsWebServer")
							{
								string name = child.Properties["ServerComment"].Value.ToString();

								if (name.Equals(websiteToFind))
								{
									session.Log("Found website: " + websiteToFind);
									session["IISWEBSITE_FOUND"] = "1";
									return ActionResult.Success;
								}
								else
								{
									websiteNames.Add(name);
								}
							}
						}
					}
					
					session.Log("Couldn't find website " + websiteToFind);					
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception:");
				session.Log(ex.ToString());
			}

			// The collected names show in the log what was compared, so a site whose name differs
			// only in case can be spotted.
			if (websiteNames.Count > 0)
			{
				session.Log("Websites that were found.");
				foreach (string name in websiteNames)
				{
					session.Log(name);
				}
			}

			session["IISWEBSITE_FOUND"] = "0";
			return ActionResult.Success;
		}

		/// <summary>
		/// Get the installed version of Silverlight.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult GetSilverlightVersion(Session session)
		{
			// Stores the Version text from the Silverlight key, trying the 32-bit view and then
			// the 64-bit view. It falls back to "0" when neither has a value or a read throws, so
			// the property is always set.
			try
			{
				string versionString = CA.IgSearchRegistry.GetRegistryValue(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, @"Software\Microsoft\Silverlight", "Version", CA.IgInstallConstants.KEY_WOW64_32KEY);
				if (!string.IsNullOrEmpty(versionString))
				{
					session["SILVERLIGHTVERSION"] = versionString;
				}
				else
				{
					versionString = CA.IgSearchRegistry.GetRegistryValue(CA.IgInstallConstants.HKEY_LOCAL_MACHINE, @"Software\Microsoft\Silverlight", "Version", CA.IgInstallConstants.KEY_WOW64_64KEY);
					if (!string.IsNullOrEmpty(versionString))
					{
						session["SILVERLIGHTVERSION"] = versionString;
					}
					else
					{
						session["SILVERLIGHTVERSION"] = "0";
					}
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while searching for installed Silverlight framework:");
				session.Log(ex.ToString());
				session["SILVERLIGHTVERSION"] = "0";
			}

			return ActionResult.Success;
		}

		/// <summary>
		/// Starts the target with Process.Start on a single string, which uses the shell on the
		/// .NET Framework, so a URL opens in its registered handler. There is no try block, so a
		/// failure to start leaves the action as an exception.
		/// </summary>
		[CustomAction]
		public static ActionResult LaunchUrl(Session session)
		{
			session.Log("Launching website");
			session.Log(session["WixShellExecTarget"].ToString());
			System.Diagnostics.Process.Start(session["WixShellExecTarget"].ToString());
			return ActionResult.Success;
		}

		/// <summary>
		/// Same shell launch for FileToLaunch, so a document opens in the program registered for
		/// its type.
		/// </summary>
		[CustomAction]
		public static ActionResult LaunchFile(Session session)
		{
			session.Log("Launching file");
			session.Log(session["FileToLaunch"].ToString());
			System.Diagnostics.Process.Start(session["FileToLaunch"].ToString());
			return ActionResult.Success;
		}

		/// <summary>
		/// Managed counterpart of GetRegPointerByKey. It uses the same case-sensitive prefix table
		/// and the same HKEY_LOCAL_MACHINE fallback, but returns the root RegistryKey for use with
		/// OpenSubKey.
		/// </summary>
		private static RegistryKey GetRegistryHiveByString(string regKey)
		{
			if (regKey.StartsWith("HKCR") || regKey.StartsWith("HKEY_CLASSES_ROOT"))
			{
				return Registry.ClassesRoot;
			}
			else if (regKey.StartsWith("HKCU") || regKey.StartsWith("HKEY_CURRENT_USER"))
			{
				return Registry.CurrentUser;
			}
			else if (regKey.StartsWith("HKLM") || regKey.StartsWith("HKEY_LOCAL_MACHINE"))
			{
				return Registry.LocalMachine;
			}
			else if (regKey.StartsWith("HKU") || regKey.StartsWith("HKEY_USERS"))
			{
				return Registry.Users;
			}
			else if (regKey.StartsWith("HKCC") || regKey.StartsWith("HKEY_CURRENT_CONFIG"))
			{
				return Registry.CurrentConfig;
			}
			else if (regKey.StartsWith("HKPD") || regKey.StartsWith("HKEY_PERFORMANCE_DATA"))
			{
				return Registry.PerformanceData;
			}
			else if (regKey.StartsWith("HKDD") || regKey.StartsWith("HKEY_DYN_DATA"))
			{
				return Registry.DynData;
			}

			return Registry.LocalMachine;
		}

		/// <summary>
		/// Removes the entries in the enabledExtensions folder with GUID.
		/// </summary>
		/// <param name="session">Session object.</param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult RemoveInstalledVSIXSignature(Session session)
		{
			// CustomActionData is "root,keyPath,guid". The cleanup runs once under the chosen root
			// and again under HKEY_USERS\.DEFAULT, so folders listed in either place are removed.
			// Missing keys are logged and skipped. There is no try block, so fewer than three
			// parts throws out of the action.
			session.Log("Starting RemoveInstalledVSIXSignature action.");

			string[] customActionData = session["CustomActionData"].Split(',');
			session.Log("CustomActionData property: {0}", session["CustomActionData"]);
			string regHiveKey = customActionData[0];
			string registryKeyToSearch = customActionData[1];
			string extensionGUID = customActionData[2];

			session.Log("Opening registry key: " + registryKeyToSearch);
			RegistryKey regKey = GetRegistryHiveByString(regHiveKey);
			RemoveInstalledVSIXSignature(session, regKey, registryKeyToSearch, extensionGUID);

            // OpenSubKey gives null if .DEFAULT cannot be opened, which the helper treats as
            // nothing to do.
            regKey = Registry.Users.OpenSubKey(".DEFAULT");
            RemoveInstalledVSIXSignature(session, regKey, registryKeyToSearch, extensionGUID);

			session.Log("Finished RemoveInstalledVSIXSignature action successfully.");
			return ActionResult.Success;
		}

		/// <summary>
		/// Opens keyPath read-only under the given root. Only folders on disk are deleted, never
		/// the registry values, so no write access is needed.
		/// </summary>
		private static void RemoveInstalledVSIXSignature(Session session, RegistryKey regHiveKey, string registryKeyToSearch, string extensionGUID)
		{
			if (regHiveKey != null)
			{
				RegistryKey enabledExtensionsKey = regHiveKey.OpenSubKey(registryKeyToSearch);

				if (enabledExtensionsKey != null)
				{
					if (enabledExtensionsKey.ValueCount > 0)
					{
						RemoveInstalledVSIXSignatureSingle(session, enabledExtensionsKey, extensionGUID);
					}
					else
					{
						session.Log("RegKey does not contain values: {0}\\{1}", regHiveKey.ToString(), registryKeyToSearch);
					}

					enabledExtensionsKey.Close();
				}
				else
				{
					session.Log("RegKey does not exist: {0}\\{1}", regHiveKey.ToString(), registryKeyToSearch);
				}
			}
		}

		/// <summary>
		/// For each value whose name contains the GUID, the value data is taken as an extension
		/// folder, and its _rels and package subfolders are deleted recursively; anything else in
		/// that folder stays. Each deletion catches its own exception, so one locked folder does
		/// not stop the others.
		/// </summary>
		private static void RemoveInstalledVSIXSignatureSingle(Session session, RegistryKey enabledExtensionsKey, string extensionGUID)
		{
			foreach (string valueName in enabledExtensionsKey.GetValueNames())
			{
				session.Log("Finding installed VSIX extensions with GUID: " + extensionGUID);
				
				if (valueName.Contains(extensionGUID))
				{
					// Appending an empty string turns a null value into "" and any other type into
					// its text, so the whitespace check covers both.
					string valueData = enabledExtensionsKey.GetValue(valueName) + "";

					if (!string.IsNullOrWhiteSpace(valueData))
					{
						if (Directory.Exists(valueData))
						{
							string relsFolderPath = Path.Combine(valueData, "_rels");

							if (Directory.Exists(relsFolderPath))
							{
								try
								{
									session.Log("Deleting directory: " + relsFolderPath);
									Directory.Delete(relsFolderPath, true);
								}
								catch (Exception ex)
								{
									session.Log("Exception caught while deleting directory!");
									session.Log(ex.ToString());
								}
							}
							else
							{
								session.Log("Dir does not exist: " + relsFolderPath);
							}

							string packageFolderPath = Path.Combine(valueData, "package");

							if (Directory.Exists(packageFolderPath))
							{
								try
								{
									session.Log("Deleting directory: " + packageFolderPath);
									Directory.Delete(packageFolderPath, true);
								}
								catch (Exception ex)
								{
									session.Log("Exception caught while deleting directory!");
									session.Log(ex.ToString());
								}
							}
							else
							{
								session.Log("Dir does not exist: " + packageFolderPath);
							}
						}
					}
					else
					{
						session.Log("Unable to retrieve enabled vsix extension folder! Registry valueName:" + valueName);
					}
				}
			}
		}

		/// <summary>
		/// This custom action will take the CustomActionData, split on ';' 
		/// and look for the values following the first one as the folders to zip,
		/// into the folder specified at the first value. 
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult ZipFolders(Session session)
		{
			// CustomActionData is the zip path followed by pairs of source folder and folder name
			// inside the archive, all separated by semicolons.
			// "C:\out\a.zip;C:\src;docs;C:\img;pics" stores C:\src under docs and C:\img under
			// pics. A source without its partner makes customActionData[i + 1] throw, and the
			// action returns Failure. The zip's parent folder is created before saving.
			try
			{
				session.Log("ZipFile CA Data" + session["CustomActionData"].ToString());
				string [] customActionData = session["CustomActionData"].Split(new char[] { ';' }, StringSplitOptions.None);
				string zipFileName = customActionData[0];
				using (ZipFile zip = new ZipFile())
				{
					// Start at 1 since we skip the zip file name at 0
					for (int i = 1; i < customActionData.Length; i += 2)
					{
						session.Log("Zipping folder {0} into {1}", customActionData[i], customActionData[i + 1]);
						// AddDirectory adds the folder's contents recursively under the given path
						// inside the archive.
						zip.AddDirectory(customActionData[i], customActionData[i + 1]); //parent folder and zip folder
					}
							
					session.Log("Saving zip to {0} ", zipFileName);
					var fi = new FileInfo(zipFileName);
					
					//Ensure we have the folders we need to create the zipped folder
					if (!Directory.Exists(fi.DirectoryName))
					{
						Directory.CreateDirectory(fi.DirectoryName);
					}
					// Nothing is written to disk until Save, which writes the whole archive after
					// every folder has been added.
					zip.Save(zipFileName);
				}
				return ActionResult.Success;

			}
			catch (Exception ex)
			{
				session.Log("Caught exception while zipping.");
				session.Log(ex.Message);
			}

			return ActionResult.Failure;
		}

		/// <summary>
		/// This custom action will take the CustomActionData, split on ';' 
		/// and look for the values following the first one and will unzip the 
		/// file in the first value into the folder specified at the second value. 
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult UnzipFile(Session session)
		{
			// CustomActionData is "zipPath;targetFolder". The target folder is created if needed,
			// and every entry is extracted with its relative path, silently overwriting existing
			// files. A missing zip is only logged and still returns Success; any exception returns
			// Failure.
			try
			{
				session.Log("UnzipFile CA Data" + session["CustomActionData"].ToString());
				string[] customActionData = session["CustomActionData"].Split(';');
				string zipFilePath = customActionData[0];
				string unzipFolder = customActionData[1];
				session.Log("Unzipping file " + zipFilePath);
				session.Log("Folder to unzip to: " + unzipFolder);

				if (File.Exists(zipFilePath))
				{
					if (!Directory.Exists(unzipFolder))
					{
						Directory.CreateDirectory(unzipFolder);
					}

					using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipFilePath))
					{
						foreach (ZipEntry e in zip)
						{
							e.Extract(unzipFolder, ExtractExistingFileAction.OverwriteSilently);
						}
					}
				}
				else
				{
					session.Log("Could not find the file to unzip at " + zipFilePath);
				}

				
				return ActionResult.Success;

			}
			catch (Exception ex)
			{
				session.Log("Caught exception while unzipping.");
				session.Log(ex.Message);
			}

			return ActionResult.Failure;
		}

		/// <summary>
		/// This custom action will take the CustomActionData, split on ';' and look for the values following the first one.
		/// It will open the zip file provided as the 1st input (we will use it in a read only mode).
		/// Then traverse through it and delete files with the same name from the folder provided as the 2nd input.
		/// Optionally, a third parameter can be passed in that will indicate whether or not the parent folder should be deleted if it has no files in it.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult DeleteFilesFromZip(Session session)
		{
			// CustomActionData is "zipPath;targetFolder" with an optional third part,
			// deleteEmptyParents. The zip serves only as a list of relative paths: each file entry
			// names a file under the target folder, which is deleted if present, and directory
			// entries are ignored. A missing zip or target folder is logged and returns Success.
			// Errors on single files are logged and the loop goes on.
			try
			{
				session.Log("UnzipFile CA Data" + session["CustomActionData"].ToString());
				string[] customActionData = session["CustomActionData"].Split(';');
				string zipFilePath = customActionData[0];
				string targetFolderPath = customActionData[1];
				// bool.Parse accepts only true or false in any case, such as "True"; any other
				// third part throws and the action returns Failure.
				bool deleteEmptyParents = customActionData.Length > 2 ? bool.Parse(customActionData[2]) : false;
				session.Log("The zip file we're looking at to decide what files to delete: " + zipFilePath);
				session.Log("The folder we're deleting matching matches from: " + targetFolderPath);

				if (File.Exists(zipFilePath))
				{
					if (!Directory.Exists(targetFolderPath))
					{
						session.Log("The folder {0} does not exist so there is nothing to delete. Returning as successful.", targetFolderPath);
						return ActionResult.Success;
					}

					using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipFilePath))
					{
						foreach (ZipEntry zippedFile in zip)
						{
							// Entry names are relative paths inside the archive, so an entry a.dll
							// in folder bin maps to the same relative path beneath targetFolder.
							FileInfo matchingFile = new FileInfo(System.IO.Path.Combine(targetFolderPath, zippedFile.FileName));
							//If we find a directory, we want to skip it. We're only interested in deleting files matching everything else.
							if (!zippedFile.IsDirectory)
							{
								try
								{
									if (matchingFile.Exists)
									{
										//Attempt to delete the matching file.
										matchingFile.Delete();

										//If we're supposed to delete empty folders, and the parent folder has no files in it, delete the folder.
										if (deleteEmptyParents && Directory.GetFiles(matchingFile.DirectoryName).Length == 0)
										{
											// Only the file's own parent folder is considered, and
											// only files count toward emptiness. Removing a parent
											// does not lead to its own parent being checked.
											try
											{
												//this will fail if there are folders within it.
												Directory.Delete(matchingFile.DirectoryName);
											}
											catch (Exception ex)
											{
												session.Log("Could not properly delete folder {0}", matchingFile.DirectoryName);
												session.Log("Exception details:");
												session.Log(ex.Message);
												session.Log(ex.StackTrace);
											}
										}
									}
								}
								catch (Exception fileException)
								{
									session.Log("Could not properly delete file {0}", matchingFile.FullName);
									session.Log("Exception details:");
									session.Log(fileException.Message);
									session.Log(fileException.StackTrace);
								}
							}
						}	// Done going through all the entries in the zip file.
					}
				}
				else
				{
					session.Log("Could not find the zip file to examine at " + zipFilePath);
				}
				return ActionResult.Success;
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while unzipping.");
				session.Log(ex.Message);
			}
			return ActionResult.Failure;
		}

		/// <summary>
		/// This custom action will take the folder passed in the CustomActionData and delete it if it
		/// is empty, unless it is a special system folder or the IIS web root.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomAction]
		public static ActionResult DeleteEmptyFolder(Session session)
		{
			// Removes the CustomActionData folder only if it is empty. DirectoryInfo.Delete
			// without recursion throws on a folder with content, and that exception returns
			// Failure. Before that, the path is refused when it equals a special folder or the IIS
			// web root. A folder that does not exist returns Success.
			try
			{
				string pathToDelete = session["CustomActionData"].ToString();
                // Trailing backslashes are removed, so "C:\Data\" becomes "C:\Data". FullName then
                // has the form GetFolderPath returns, with no final separator, and the equality
                // checks below can match.
                if (pathToDelete.EndsWith(@"\")) pathToDelete = pathToDelete.TrimEnd('\\');
				session.Log("Deleting folder '" + pathToDelete + "' if it is empty.");
				DirectoryInfo folderWithFiles = new DirectoryInfo(pathToDelete);
				if (folderWithFiles.Exists)
				{
					var specialFolderPath = false;
					// Every SpecialFolder value is tried. Folders that do not exist on this
					// machine give an empty string, which never equals a full path. The comparison
					// is ordinal and case-sensitive.
					foreach (var sf in Enum.GetValues(typeof(Environment.SpecialFolder)))
					{
						if (folderWithFiles.FullName == Environment.GetFolderPath((Environment.SpecialFolder)sf))
						{
							specialFolderPath = true;
							break;
						}
					}

					// The IIS web root from PathWWWRoot is guarded as well, passed through
					// GetFullPath before the comparison.
					RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp");

					if (key != null)
					{
						string pathWWWRoot = key.GetValue("PathWWWRoot", String.Empty).ToString();
						if (folderWithFiles.FullName == Path.GetFullPath(pathWWWRoot))
						{
							specialFolderPath = true;
						}
					}

					if (specialFolderPath)
					{
						throw new ArgumentException("The folder provided is a special folder not to be deleted.");
					}

					folderWithFiles.Delete();
				}
				return ActionResult.Success;
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while deleting folder.");
				session.Log(ex.Message);
			}
			return ActionResult.Failure;
		}

        /// <summary>
        /// This custom action will take the CustomActionData and look for the values and delete 
        /// the entire folder and its files. This is used to remove as much JUP as possible so we can leave the install
        /// in an ideal state.
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        [CustomAction]
        public static ActionResult DeleteFolder(Session session)
        {
            // Deletes the CustomActionData folder and everything in it, after the same
            // special-folder and web-root guard as DeleteEmptyFolder. The guard runs even when the
            // folder does not exist, and a match returns Failure. An existing folder is removed
            // through DeleteDirectory, which clears attributes first; a missing one returns
            // Success.
            try
            {
                string pathToDelete = session["CustomActionData"].ToString();
                if (pathToDelete.EndsWith(@"\"))
                    pathToDelete = pathToDelete.TrimEnd('\\');
                session.Log("Deleting folder " + pathToDelete);
                DirectoryInfo folderToDelete = new DirectoryInfo(pathToDelete);
                
                bool specialFolderPath = false;
				foreach (var sf in Enum.GetValues(typeof(Environment.SpecialFolder)))
				{
					if (folderToDelete.FullName == Environment.GetFolderPath((Environment.SpecialFolder)sf))
					{
						specialFolderPath = true;
						break;
					}
				}

				RegistryKey wwwRootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp");

				if (wwwRootKey != null)
				{
					string pathWWWRoot = wwwRootKey.GetValue("PathWWWRoot", String.Empty).ToString();
					if (folderToDelete.FullName == Path.GetFullPath(pathWWWRoot))
					{
						specialFolderPath = true;
					}
				}

				if (specialFolderPath)
				{
					throw new ArgumentException("The folder provided is a special folder not to be deleted.");
				}

                if (Directory.Exists(pathToDelete))
                {
                    session.Log("Directory exist! " + pathToDelete);
                    DeleteDirectory(session, pathToDelete);
                }
                return ActionResult.Success;
            }
            catch (Exception ex)
            {
                session.Log("Caught exception while deleting folder.");
                session.Log(ex.Message);
                session.Log(ex.StackTrace);
            }
            return ActionResult.Failure;
        }

 		/// <summary>
        /// This custom action will take the CustomActionData and look for the value that
        /// includes folder to delete, the pattern/filter for files to delete and index 2
        /// of the data will be a bool which sets the recursive flag for deleting files. If
		/// index 2 is not present the default recursive flag will be false.
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        [CustomAction]
        public static ActionResult DeleteFiles(Session session)
        {
            // CustomActionData is "folder;pattern" with an optional third part, recursive;
            // "C:\App\logs;*.log;true" deletes every .log file in that folder and its subfolders.
            // With other than two or three parts the action returns NotExecuted without touching
            // anything. The folder passes the same special-folder and web-root guard, and files
            // are then deleted one by one; the first failure stops the rest and returns Failure.
            try
            {
                string customActionData = session["CustomActionData"].ToString();
                session.Log("Parameters passed in '" + customActionData + "'");

                string[] parms = customActionData.Split(';');
                if (parms.Length < 2 || parms.Length > 3)
                {
                    session.Log("Expecting a format of 1) the folder to delete, 2) the pattern to match, and optionally 3) if it is applied recursively");
                    return ActionResult.NotExecuted;
                }

                string pathToDelete = parms[0];
                string filePattern = parms[1];
                // Without the third part only the top folder is searched. bool.Parse throws on
                // anything other than true or false, which returns Failure.
                bool recursive = parms.Length == 3 ? Boolean.Parse(parms[2]) : false;
                if (pathToDelete.EndsWith(@"\")) pathToDelete = pathToDelete.TrimEnd('\\');
                session.Log("Deleting files from folder " + pathToDelete);
                DirectoryInfo folderWithFiles = new DirectoryInfo(pathToDelete);
                var specialFolderPath = false;
				foreach (var sf in Enum.GetValues(typeof(Environment.SpecialFolder)))
				{
					if (folderWithFiles.FullName == Environment.GetFolderPath((Environment.SpecialFolder)sf))
					{
						specialFolderPath = true;
						break;
					}
				}

				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp");

				if (key != null)
				{
					string pathWWWRoot = key.GetValue("PathWWWRoot", String.Empty).ToString();
					if (folderWithFiles.FullName == Path.GetFullPath(pathWWWRoot))
					{
						specialFolderPath = true;
					}
				}

				if (specialFolderPath)
				{
					throw new ArgumentException("The folder provided is a special folder that we will not delete from.");
				}

                // The pattern follows the GetFiles wildcard rules for * and ?. A folder that does
                // not exist makes GetFiles throw here rather than being skipped.
                FileInfo[] matches = recursive
                    ? folderWithFiles.GetFiles(filePattern, SearchOption.AllDirectories)
                    : folderWithFiles.GetFiles(filePattern, SearchOption.TopDirectoryOnly);
                foreach(FileInfo file in matches)
                {
                    file.Delete();
                }
                return ActionResult.Success;
            }
            catch (Exception ex)
            {
                session.Log("Caught exception while deleting folder.");
                session.Log(ex.Message);
            }
            return ActionResult.Failure;
        }

        /// <summary>
        /// Works depth-first. It resets the attributes of the folder and of each file to Normal,
        /// clearing read-only flags that would make Directory.Delete fail, recurses into every
        /// subfolder, then deletes the folder recursively. On an IO or access error it tries the
        /// same delete once more before logging the first error, and if that retry fails its
        /// exception goes to the caller.
        /// </summary>
        private static void DeleteDirectory(Session session, string path)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            directory.Attributes = FileAttributes.Normal;

            foreach (string file in Directory.GetFiles(path))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }

            foreach (string subDirectory in Directory.GetDirectories(path))
            {
                DeleteDirectory(session, subDirectory);
            }

            try
            {
                Directory.Delete(path, true);
            }
            catch (IOException ex)
            {
                Directory.Delete(path, true);
                session.Log(ex.Message);
                session.Log(ex.StackTrace);
            }
            catch (UnauthorizedAccessException ex)
            {
                Directory.Delete(path, true);
                session.Log(ex.Message);
                session.Log(ex.StackTrace);
            }
        }

		/// <summary>
		/// This custom action will take the file path passed in and add the key and valued pair into the NuGet config file.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomActionAttribute]
		public static ActionResult AddEntryToNuGetConfig(Session session)
		{
			// CustomActionData is "key;value". The same entry is added to the per-user
			// NuGet.config under roaming application data and to the one under NuGet\Config in the
			// 32-bit Program Files folder. The helper catches its own errors, so only malformed
			// CustomActionData returns Failure.
			try
			{
				String[] customActionData = session["CustomActionData"].Split(';');
				string keyData = customActionData[0];
				string valueData = customActionData[1];
				
				AddEntryToNuGetConfigHelper(session, Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NuGet", "NuGet.config"), keyData, valueData);
				AddEntryToNuGetConfigHelper(session, Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "NuGet", "Config", "NuGet.config"), keyData, valueData);

				return ActionResult.Success;
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while updating the NuGet configuration file.");
				session.Log(ex.Message);
			}

			return ActionResult.Failure;
		}

		/// <summary>
		/// Edits the file only if it already exists and never creates it. The add element goes
		/// under configuration/packageSources, each of which is created when missing. An add with
		/// the same key is left as it is even if its value differs, and then the file is not saved.
		/// Key "Local" and value "C:\Packages" give an add element with key="Local" and
		/// value="C:\Packages".
		/// </summary>
		private static void AddEntryToNuGetConfigHelper(Session session, string configFilePath, string keyData, string valueData)
		{
			try
			{
				var fi = new FileInfo(configFilePath);
				
				session.Log("Looking for the nuget config file at '{0}'", fi.FullName);

				var doc = new XmlDocument();
				// With a null resolver the loader fetches no external resources, such as a
				// referenced DTD.
				doc.XmlResolver = null;
				if (fi.Exists)
				{
					session.Log("Found the nuget config file at '{0}'", fi.FullName);
					doc.Load(fi.FullName);

					// On the document node this finds the root element only when it is named
					// configuration.
					XmlNode configNode = doc.SelectSingleNode("configuration");
					if (configNode == null)
					{
						configNode = doc.CreateNode(XmlNodeType.Element, "configuration", doc.NamespaceURI);
						doc.DocumentElement.AppendChild(configNode);
					}

					XmlNode sourcesNode = configNode.SelectSingleNode("packageSources");
					if (sourcesNode == null)
					{
						// Create new Sources node
						sourcesNode = doc.CreateNode(XmlNodeType.Element, "packageSources", doc.NamespaceURI);
						configNode.AppendChild(sourcesNode);
					}

					XmlNode EntryNode = sourcesNode.SelectSingleNode(string.Format("add[@key='{0}']", keyData));
					if (EntryNode == null)
					{
						// create new row
						XmlElement el = doc.CreateElement("add");
						XmlAttribute attribKey = doc.CreateAttribute("key");
						attribKey.Value = keyData;
						XmlAttribute attribValue = doc.CreateAttribute("value");
						attribValue.Value = valueData;
						el.Attributes.Append(attribKey);
						el.Attributes.Append(attribValue);
						sourcesNode.AppendChild(el);
						doc.Save(fi.FullName);

						session.Log("Updated the nuget config file at '{0}'", fi.FullName);
					}
				}
				else
				{
					session.Log("Could not find the nuget config file at '{0}'", fi.FullName);
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while updating the NuGet configuration file.");
				session.Log(ex.Message);
			}
		}

		/// <summary>
		/// This custom action will take the file path passed in and remove the key and valued pair into the NuGet config file.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomActionAttribute]
		public static ActionResult DeleteEntryFromNuGetConfig(Session session)
		{
			// CustomActionData is the key alone. The entry is removed from the same two
			// NuGet.config files that AddEntryToNuGetConfig edits.
			try
			{
				string keyData = session["CustomActionData"];

				DeleteEntryFromNuGetConfigHelper(session, Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NuGet", "NuGet.config"), keyData);
				DeleteEntryFromNuGetConfigHelper(session, Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "NuGet", "Config", "NuGet.config"), keyData);

				return ActionResult.Success;
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while updating the NuGet configuration file.");
				session.Log(ex.Message);
			}

			return ActionResult.Failure;
		}

		/// <summary>
		/// Removes the add element for keyData from configuration/packageSources, but only when its
		/// value folder is gone or holds no files at any depth, so a source that still holds
		/// packages is kept. A missing file or section is left alone, and errors are logged rather
		/// than thrown.
		/// </summary>
		private static void DeleteEntryFromNuGetConfigHelper(Session session, string pathToConfigFile, string keyData)
		{
			try
			{
				var fi = new FileInfo(pathToConfigFile);

				session.Log("Looking for the nuget config file at '{0}'", fi.FullName);
				session.Log("Looking for the key '{0}' to remove in the config file", keyData);

				var doc = new XmlDocument();
				doc.XmlResolver = null;
				if (fi.Exists)
				{
					session.Log("Found the nuget config file at '{0}'", fi.FullName);
					doc.Load(fi.FullName);

					XmlNode sourcesNode = doc.SelectSingleNode("configuration/packageSources");
					if (sourcesNode == null)
					{
						return;
					}

					XmlNode EntryNode = sourcesNode.SelectSingleNode(string.Format("add[@key='{0}']", keyData));
					if (EntryNode != null)
					{
						var packageFolder = EntryNode.Attributes["value"].Value;
						// Because of short-circuit evaluation, the file search runs only for a
						// folder that exists, since GetFiles throws for a missing one.
						var isFolderEmpty = !Directory.Exists(packageFolder) || Directory.GetFiles(packageFolder, "*.*", SearchOption.AllDirectories).Length == 0;
						if (isFolderEmpty)
						{
							EntryNode.ParentNode.RemoveChild(EntryNode);
							doc.Save(fi.FullName);

							session.Log("Updated the nuget config file at '{0}'", fi.FullName);
						}
					}
				}
				else
				{
					session.Log("Could not find the nuget config file at '{0}'", fi.FullName);
				}
			}
			catch (Exception ex)
			{
				session.Log("Caught exception while updating the NuGet configuration file.");
				session.Log(ex.Message);
			}
		}

		/// <summary>
		/// Checks for the presence of VS2017.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		[CustomActionAttribute]
		public static ActionResult IsVS15Installed(Session session)
		{
			// Lists Visual Studio instances through the setup configuration COM API, one at a
			// time, until Next fetches none. For each instance whose product id is not BuildTools
			// it sets VS15_VERSION. It also sets VS15_INSTALLED (install path plus Common7\IDE)
			// when the state includes Local, and VS15_PRODUCT when it includes Registered. Later
			// instances overwrite earlier ones, so the last one listed wins. A
			// class-not-registered error counts as not installed and returns Success; other errors
			// return Failure.
			try
			{
				ISetupConfiguration q = GetQuery();
				// EnumAllInstances includes instances that are not complete, so the state flags
				// below decide whether path and product are recorded.
				IEnumSetupInstances instances = ((ISetupConfiguration2)q).EnumAllInstances();
				ISetupHelper setupHelper = (ISetupHelper)q;
				int pceltFetched;
				// Each instance arrives in a one-element array. pceltFetched becomes 0 once the
				// enumeration runs out, which ends the do-while.
				ISetupInstance[] insts = new ISetupInstance[1];
				do
				{
					instances.Next(1, insts, out pceltFetched);
					if (pceltFetched > 0)
					{
						var setupInstance = (ISetupInstance2)insts[0];

						InstanceState state = setupInstance.GetState();

						string installationVersion = insts[0].GetInstallationVersion();
						// The parsed numeric version is used only in the log line below.
						ulong installationVersionNum = setupHelper.ParseVersion(installationVersion);

						string propertyName = "VS15_VERSION";
						if (!setupInstance.GetProduct().GetId().Equals("Microsoft.VisualStudio.Product.BuildTools"))
						{
							session[propertyName] = installationVersion;
						}

						session.Log("InstallationVersion: {0} ({1})", installationVersion, installationVersionNum);

						if ((state & InstanceState.Local) == InstanceState.Local)
						{
							session.Log("InstallationPath: {0}", setupInstance.GetInstallationPath());

							propertyName = "VS15_INSTALLED";
							if (!setupInstance.GetProduct().GetId().Equals("Microsoft.VisualStudio.Product.BuildTools"))
							{
								session[propertyName] = setupInstance.GetInstallationPath() + "\\Common7\\IDE";
							}
						}

						if ((state & InstanceState.Registered) == InstanceState.Registered)
						{
							session.Log("Product: {0}", setupInstance.GetProduct().GetId());

							propertyName = "VS15_PRODUCT";
							if (!setupInstance.GetProduct().GetId().Equals("Microsoft.VisualStudio.Product.BuildTools"))
							{
								session[propertyName] = setupInstance.GetProduct().GetId();
							}
						}
					}
				}
				while (pceltFetched > 0);

				return ActionResult.Success;
			}
			catch (Exception ce)
			{
				if (ce.Message == "Failed to get query.")
				{
					session.Log(ce.Message + " VS 2017 is not installed on the machine!");
					return ActionResult.Success;
				}

				session.Log("Caught exception while searching for installed VS 2017 instance.");
				session.Log(ce.Message);

				return ActionResult.Failure;
			}			
		}

		/// <summary>
		/// Creates the setup configuration COM object. A class-not-registered error is replaced by
		/// a COMException with the fixed message "Failed to get query.", which IsVS15Installed
		/// matches by text, so the two strings must change together. Any other COM error is
		/// rethrown unchanged.
		/// </summary>
		private static ISetupConfiguration GetQuery()
		{
			try
			{
				return (ISetupConfiguration) new SetupConfiguration();
			}
			catch (COMException ex)
			{
				// REGDB_E_CLASSNOTREG
				if (ex.ErrorCode == unchecked((int)0x80040154))
				{
					throw new COMException("Failed to get query.");
				}
				throw;
			}
		}

		/// <summary>
		/// Declares the native export of the setup configuration library. ExactSpelling makes the
		/// runtime bind to exactly this name without trying A or W suffixes, and the configuration
		/// object comes back through the out parameter.
		/// </summary>
		[DllImport( "Microsoft.VisualStudio.Setup.Configuration.Native.dll", ExactSpelling = true )]
		private static extern int GetSetupConfiguration(
			[MarshalAs( UnmanagedType.Interface ), Out] out ISetupConfiguration configuration,
			IntPtr reserved );
	}
}
