using System;
using System.ComponentModel;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using Xunit;

namespace Win.Tests
{
	// Lists a product the way the libraries' UltraLicenseAttribute classes do.
	[AttributeUsage(AttributeTargets.Class)]
	sealed class TestLicenseAttribute : UltraLicenseBaseAttribute
	{
		public TestLicenseAttribute(string componentName) : base(componentName) { }

		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// PartialMatchAllowed, MaxVer and MinVer are set as they are on the product this
			// attribute lists.
			return new UltraProductInfoBase[]
			{
				new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "2826",
					new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}")) { PartialMatchAllowed = true, MaxVer = 18, MinVer = 2 },
			};
		}
	}

	// A component that validates its licence as the controls' constructors do.
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[TestLicense("LicensedComponent")]
	class LicensedComponent : Component, IUltraLicensedComponent
	{
		readonly UltraLicense license;

		public LicensedComponent()
		{
			// A FileNotFoundException during validation is swallowed. The component is still built
			// and its licence stays null.
			try
			{
				// The "as" cast leaves the licence null when the result is not an UltraLicense.
				this.license = LicenseManager.Validate(typeof(LicensedComponent), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}
		}

		public UltraLicense License { get { return this.license; } }
	}

	// Validated in a design-time context, as the AppStylist's main window is.
	[LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
	[TestLicense("AppStylist")]
	class DesignTimeLicensedComponent
	{
	}

	class SavedKeyContext : LicenseContext
	{
		public override string GetSavedLicenseKey(Type type, System.Reflection.Assembly resourceAssembly)
		{
			// Returns the same fixed key for every type and assembly.
			return "IGDL-2826000-0000000";
		}
	}

	public class SharedLicensingTests
	{
		[Fact]
		public void RunTimeValidationWithoutSavedKeyLeavesLicenceNullAndComponentUsable()
		{
			using (var component = new LicensedComponent())
			{
				// Runtime validation without a saved key leaves the licence null and does not
				// throw.
				Assert.Null(component.License);
				component.Site = null;
			}
		}

		[Fact]
		public void DesignTimeValidationThrowsWhenNothingIsRegistered()
		{
			// The design-time provider throws when nothing is registered, and IsValid reports
			// false for the same type.
			Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(DesignTimeLicensedComponent), new DesignTimeLicensedComponent()));
			Assert.False(LicenseManager.IsValid(typeof(DesignTimeLicensedComponent)));
		}

		[Fact]
		public void SavedKeyWithoutCertificateAndComponentsWithoutProductAreRefused()
		{
			var provider = new UltraLicenseProvider();
			// The same request throws when exceptions are allowed, and returns null when they are
			// not.
			Assert.Throws<LicenseException>(() => provider.GetLicense(new SavedKeyContext(), typeof(LicensedComponent), null, true));
			Assert.Null(provider.GetLicense(new SavedKeyContext(), typeof(LicensedComponent), null, false));
			// A type carrying no licence attribute is refused in a design-time context.
			Assert.Throws<LicenseException>(() => provider.GetLicense(new System.ComponentModel.Design.DesigntimeLicenseContext(), typeof(SharedLicensingTests), null, true));
		}
	}
}
