namespace Infragistics.WebUI.Data
{
	using System;

	/// <summary>
	/// Names a data provider component and the ASP.NET products (version 13.1, the version the
	/// providers' default paths name) it may be licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		private static readonly Infragistics.Shared.UltraProductInfoBase[] products;

		static UltraLicenseAttribute()
		{
			const byte major = 13, minor = 1;
			// Two-digit code from the version, as the web editor's attribute forms it: 13.1 gives "21".
			string productCode = ((major * 3) + minor - 19).ToString("00");
			products = new Infragistics.Shared.UltraProductInfoBase[]
			{
				new Infragistics.Shared.UltraProductInfo("NetAdvantage for .Net (Full)", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + productCode, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, major, minor),
				new Infragistics.Shared.UltraProductInfo("NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94" + productCode, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, major, minor)
			};
		}

		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}

		public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return products;
		}
	}
}
