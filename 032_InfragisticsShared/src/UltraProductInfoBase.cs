using System;
using System.ComponentModel;
using Infragistics.License;

namespace Infragistics.Shared
{
	/// <summary>
	/// A product a component may be licensed with. <see cref="UltraLicenseProvider"/> asks each
	/// product of a component's <see cref="UltraLicenseBaseAttribute"/> for a licence.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		private readonly string productName;
		private ProductType type = ProductType.WinFormsComponent;

		/// <summary>Makes the description of the product <paramref name="productName"/>.</summary>
		protected UltraProductInfoBase(string productName)
		{
			this.productName = productName;
		}

		/// <summary>The name of the product.</summary>
		public string ProductName
		{
			get { return this.productName; }
		}

		/// <summary>The kind of product.</summary>
		public ProductType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		/// <summary>
		/// In a design-time context: the licence this machine holds for the product (a
		/// registration with a valid product certificate, or a trial with days left), or null.
		/// </summary>
		protected internal abstract UltraLicense GetDesignTimeLicense(string componentName);

		/// <summary>
		/// In a run-time context: the licence for the key saved when the application was built, or
		/// null when the key is not one of this product's.
		/// </summary>
		protected internal abstract UltraLicense GetRunTimeLicense(string componentName, string savedKey);
	}

	/// <summary>
	/// A product registered through the product's installer: its registry key, product code and
	/// cross-reference GUID are what <see cref="LicenseValidator"/> looks up on this machine.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>The number of days a trial lasts.</summary>
		private const int TrialDays = 30;

		private const string TrialKey = "{Trial}";
		private const string ErrorKey = "{Error}";

		private readonly string registryKey;
		private readonly string productCode;
		private readonly Guid xRefGuid;
		private bool partialMatchAllowed;
		private byte maxVer;
		private byte minVer;

		/// <summary>
		/// Describes the product <paramref name="productName"/> registered under <paramref name="registryKey"/>.
		/// </summary>
		public UltraProductInfo(string productName, string registryKey, string productCode, Guid xRefGuid)
			: base(productName)
		{
			this.registryKey = registryKey;
			this.productCode = productCode;
			this.xRefGuid = xRefGuid;
		}

		/// <summary>
		/// Describes the product with its version (<paramref name="majorVersion"/>.<paramref name="minorVersion"/>).
		/// </summary>
		public UltraProductInfo(string productName, string registryKey, string productCode, Guid xRefGuid, bool partialMatchAllowed, byte majorVersion, byte minorVersion)
			: this(productName, registryKey, productCode, xRefGuid)
		{
			this.partialMatchAllowed = partialMatchAllowed;
			this.maxVer = majorVersion;
			this.minVer = minorVersion;
		}

		/// <summary>
		/// Describes the product with its kind and version.
		/// </summary>
		public UltraProductInfo(string productName, string registryKey, string productCode, Guid xRefGuid, bool partialMatchAllowed, ProductType productType, byte majorVersion, byte minorVersion)
			: this(productName, registryKey, productCode, xRefGuid, partialMatchAllowed, majorVersion, minorVersion)
		{
			this.Type = productType;
		}

		/// <summary>The registry key the product's installer registers it under.</summary>
		public string RegistryKey
		{
			get { return this.registryKey; }
		}

		/// <summary>The product's code.</summary>
		public string ProductCode
		{
			get { return this.productCode; }
		}

		/// <summary>Whether a registration of the product family also covers this product.</summary>
		public bool PartialMatchAllowed
		{
			get { return this.partialMatchAllowed; }
			set { this.partialMatchAllowed = value; }
		}

		/// <summary>The major version the registration must be for.</summary>
		public byte MaxVer
		{
			get { return this.maxVer; }
			set { this.maxVer = value; }
		}

		/// <summary>The minor version the registration must be for.</summary>
		public byte MinVer
		{
			get { return this.minVer; }
			set { this.minVer = value; }
		}

		/// <summary>
		/// A registration of this version with a serial number whose product certificate is valid on
		/// this machine, else a trial with days left, else null.
		/// </summary>
		protected internal override UltraLicense GetDesignTimeLicense(string componentName)
		{
			LicenseValidator validator = new LicenseValidator();
			try
			{
				string cdKey = null, userName = null, companyName = null;
				if (validator.GetRegistryInfo(this.registryKey, this.maxVer, this.minVer, ref cdKey, ref userName, ref companyName)
					&& cdKey != null && cdKey != TrialKey && cdKey != ErrorKey
					&& validator.HasValidProductCertificate(cdKey))
				{
					return new UltraLicense(this, componentName, cdKey);
				}

				if (validator.DaysRemainingBeforeTimeOut(TrialDays, this.registryKey, this.maxVer, this.minVer, this.xRefGuid) > 0)
					return new UltraLicense(this, componentName, TrialKey);
			}
			catch (Exception)
			{
				// A registration that can't be read grants nothing.
			}
			return null;
		}

		/// <summary>
		/// The saved key licenses the component only when it is a serial number whose product
		/// certificate is valid on this machine.
		/// </summary>
		protected internal override UltraLicense GetRunTimeLicense(string componentName, string savedKey)
		{
			if (savedKey == null || savedKey == TrialKey || savedKey == ErrorKey)
				return null;

			try
			{
				if (new LicenseValidator().HasValidProductCertificate(savedKey))
					return new UltraLicense(this, componentName, savedKey);
			}
			catch (Exception)
			{
			}
			return null;
		}
	}

	/// <summary>
	/// A product no licence is ever found for; a component that lists only this one is never
	/// licensed (used to keep a component out of the designer's toolbox).
	/// </summary>
	public class UnlicensedProductInfo : UltraProductInfoBase
	{
		/// <summary>Describes the product <paramref name="productName"/>.</summary>
		public UnlicensedProductInfo(string productName)
			: base(productName)
		{
		}

		/// <summary>Always null.</summary>
		protected internal override UltraLicense GetDesignTimeLicense(string componentName)
		{
			return null;
		}

		/// <summary>Always null.</summary>
		protected internal override UltraLicense GetRunTimeLicense(string componentName, string savedKey)
		{
			return null;
		}
	}
}
