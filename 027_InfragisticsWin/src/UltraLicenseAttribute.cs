using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region UltraLicenseAttribute

#pragma warning disable 1570,1572,1573,1574,1587,1591

	// License attribute on the proxy so it can get filtered out of the designer toolbox.
	/// <summary>UltraLicense Attribute</summary>
	[AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
		internal UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		/// <summary>
		/// Used to retrieve the products and features licensed for this assembly.
		/// </summary>
		/// <returns>A list of the products and features licensed for this assembly.</returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return products;
		}

		#region Products

		/// <summary>
		/// Shared by every instance of the attribute; the same array is returned on each call.
		/// </summary>
		private static UltraProductInfoBase[] products = new UltraProductInfoBase[] 
		{ 
			new UnlicensedProductInfo("Ultimate UI for Windows Forms")
        };
		#endregion Products
	}


#pragma warning restore 1570,1572,1573,1574,1587,1591

	#endregion //UltraLicenseAttribute
}
