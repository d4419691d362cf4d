using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The base of the web controls' UltraLicenseAttribute: they name their products through the
	/// <see cref="LicensedWithProducts"/> property, which the shared licence provider reads through
	/// <see cref="Infragistics.Shared.UltraLicenseBaseAttribute.GetLicensedWithProducts"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		/// <summary>Names the licensed component.</summary>
		protected UltraLicenseAttributeBase(string componentName) : base(componentName)
		{
		}

		/// <summary>The products the component may be licensed with.</summary>
		public abstract Infragistics.Shared.UltraProductInfoBase[] LicensedWithProducts { get; }

		/// <summary>Returns <see cref="LicensedWithProducts"/>.</summary>
		public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return this.LicensedWithProducts;
		}
	}

	/// <summary>The version of the web html editor's product (AssemblyRef's 7.1.20071.1055).</summary>
	internal sealed class ProductVersion
	{
		internal const string Version = "7.1.20071.1055";
	}

	/// <summary>What kind of product the web controls are.</summary>
	internal sealed class ProductHelper
	{
		internal static Infragistics.Shared.ProductType ProductType
		{
			get { return Infragistics.Shared.ProductType.WebFormsComponent; }
		}
	}
}
