/*
 * Supplies licenses as if at design time: GetLicense ignores the caller's context, builds a new
 * DesigntimeLicenseContext and delegates to UltraLicenseProvider with the same type, instance and
 * exception flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	[ComVisible(false)]
	public sealed class UltraDesignTimeLicenseProvider : LicenseProvider
	{
		#region IDesignTimeLicenseProvider

		public override System.ComponentModel.License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			LicenseContext ctx = new DesigntimeLicenseContext( );

			return new UltraLicenseProvider( ).GetLicense(
				ctx, type, instance, allowExceptions );
		}


		#endregion // IDesignTimeLicenseProvider
	} // UltraDesignTimeLicenseProvider
}
