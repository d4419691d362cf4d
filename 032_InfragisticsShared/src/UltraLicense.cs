using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// The kind of product a licence is for; the About dialog describes the product by it.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A Windows Forms component.</summary>
		WinFormsComponent,
		/// <summary>An ASP.NET (Web Forms) component.</summary>
		WebFormsComponent,
	}

	/// <summary>
	/// The licence <see cref="UltraLicenseProvider"/> grants a component: the product it was found
	/// registered (or on trial) for and the component's name.
	/// </summary>
	public class UltraLicense : System.ComponentModel.License
	{
		private readonly UltraProductInfoBase productInfo;
		private readonly string componentName;
		private readonly string licenseKey;

		/// <summary>
		/// Makes the licence of <paramref name="componentName"/> under <paramref name="productInfo"/>
		/// with the key <paramref name="licenseKey"/>.
		/// </summary>
		public UltraLicense(UltraProductInfoBase productInfo, string componentName, string licenseKey)
		{
			this.productInfo = productInfo;
			this.componentName = componentName;
			this.licenseKey = licenseKey;
		}

		/// <summary>The product the component is licensed with.</summary>
		public UltraProductInfoBase ProductInfo
		{
			get { return this.productInfo; }
		}

		/// <summary>The name of the licensed component.</summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>The key the licence was granted on.</summary>
		public override string LicenseKey
		{
			get { return this.licenseKey; }
		}

		/// <summary>The licence holds no resources.</summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Implemented by the components that validate a licence, so the About dialog can show it.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The licence the component got when it was made, or null.</summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// What the About dialog shows of a licence.
	/// </summary>
	public class UltraLicenseData
	{
		/// <summary>The version of the component's assembly.</summary>
		public string AssemblyVersion;
		/// <summary>The name of the product.</summary>
		public string ProductName;
		/// <summary>The name of the component.</summary>
		public string ComponentName;
		/// <summary>The kind of product.</summary>
		public ProductType ProductType;
	}
}
