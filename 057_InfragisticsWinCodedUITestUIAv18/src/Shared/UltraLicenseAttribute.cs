using System;
using Infragistics.Shared;

namespace Infragistics.Shared
{
    using System;

    /// <summary>
    /// Restricted to classes. The attribute only carries the component name; which suites license
    /// the component comes from the static products table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		/// <summary>
		/// The Windows Forms suites (18.2) that license the coded-UI test extension; built once per
		/// AppDomain and shared by every instance of the attribute.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		/// <summary>
		/// Every entry in products takes its codes and version bounds from the single version
		/// string below, so editing that string updates the whole table at once.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// Only Major and Minor are read. The build and revision parts do not affect any code
			// or bound.
			Version version = new System.Version("18.2.20182.277");

			// The casts to byte keep only the low 8 bits, so a Major or Minor above 255 would wrap
			// silently.
			byte maxVersion = (byte)version.Major;
			byte minVersion = (byte)version.Minor;

			// For 18.2 this is 18 * 2 + 2 - 23 + 14 = 29.
			int productCode = maxVersion * 2 + minVersion - 23 + 14; // methodology from the CodeProductID enum

			
			// The "00" format pads to at least two digits, so 5 becomes "05". For 18.2 this gives
			// "29". A productCode of 100 or more would give three digits and make the combined
			// code longer.
			string vsCodeBase = productCode.ToString("00");
			// Always 3 below productCode. For 18.2 this gives "26".
			string devEnvCodeBase = (productCode - 3).ToString("00");

			// Each suite appears twice per CLR key: once with its devEnvCodeBase prefix and once
			// with its vsCodeBase prefix, each pair using the same GUID. Every entry allows a
			// partial match and is limited to the same Major and Minor.
			products = new UltraProductInfoBase[] {
                // Infragistics Ultimate
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "52" + devEnvCodeBase, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "52" + devEnvCodeBase, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "52" + devEnvCodeBase, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "91" + vsCodeBase, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "91" + vsCodeBase, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "91" + vsCodeBase, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 

                // Infragistics Professional
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + devEnvCodeBase, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + devEnvCodeBase, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "53" + devEnvCodeBase, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + vsCodeBase, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + vsCodeBase, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "92" + vsCodeBase, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                
                // NA Select
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + devEnvCodeBase, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + devEnvCodeBase, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + devEnvCodeBase, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + vsCodeBase, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + vsCodeBase, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + vsCodeBase, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                
                // Windows Forms
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "28" + devEnvCodeBase, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "28" + devEnvCodeBase, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "28" + devEnvCodeBase, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "48" + vsCodeBase, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "48" + vsCodeBase, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "48" + vsCodeBase, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}") ) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                
                // WinClient
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + devEnvCodeBase, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + devEnvCodeBase, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "57" + devEnvCodeBase, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },            
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + vsCodeBase, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion }, 
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + vsCodeBase, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },
                new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "95" + vsCodeBase, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}")) { PartialMatchAllowed = true, MaxVer = maxVersion, MinVer=minVersion },

            };
		}

		/// <summary>
		/// Forwards the component name to the base attribute. The list of licensing products is the
		/// same for every component.
		/// </summary>
		internal UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		/// <summary>
		/// Returns the shared static array itself, not a copy. A caller that writes into it changes
		/// the list for every later license check.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Never null after the static constructor has run, and always holds the 30 entries
			// built there.
			return UltraLicenseAttribute.products;
		}
	}
}
