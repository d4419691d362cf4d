using System;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Shared
{
	/// <summary>
	/// Names a licensed component and the products it may be licensed with. Each library derives
	/// its own UltraLicenseAttribute from this one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		/// <summary>Names the licensed component.</summary>
		protected UltraLicenseBaseAttribute(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>The name of the licensed component.</summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>The products the component may be licensed with.</summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	/// <summary>
	/// The licence provider of the components (<c>[LicenseProvider(typeof(UltraLicenseProvider))]</c>).
	/// In a design-time context it grants only what <see cref="Infragistics.License.LicenseValidator"/>
	/// finds on this machine for one of the products of the component's
	/// <see cref="UltraLicenseBaseAttribute"/> (a registration with a valid product certificate, or
	/// a trial with days left), and saves the key; otherwise it throws a LicenseException. In a
	/// run-time context it needs the key saved when the application was built: without one it
	/// throws the FileNotFoundException the components' constructors catch; a saved key that no
	/// product accepts gives a LicenseException.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// The licence of <paramref name="type"/> in <paramref name="context"/>; when there is none,
		/// an exception (see the class) or, with <paramref name="allowExceptions"/> false, null.
		/// </summary>
		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseBaseAttribute attribute = type == null ? null
				: (UltraLicenseBaseAttribute)Attribute.GetCustomAttribute(type, typeof(UltraLicenseBaseAttribute), true);

			if (attribute == null)
			{
				if (allowExceptions)
					throw new LicenseException(type, instance, "The component " + (type == null ? "" : type.FullName) + " names no licensed product.");
				return null;
			}

			UltraProductInfoBase[] products = attribute.GetLicensedWithProducts();

			if (context != null && context.UsageMode == LicenseUsageMode.Designtime)
			{
				if (products != null)
				{
					foreach (UltraProductInfoBase product in products)
					{
						UltraLicense license = product == null ? null : product.GetDesignTimeLicense(attribute.ComponentName);
						if (license != null)
						{
							context.SetSavedLicenseKey(type, license.LicenseKey);
							return license;
						}
					}
				}

				if (allowExceptions)
					throw new LicenseException(type, instance, "No valid licence of " + attribute.ComponentName + " is registered on this machine.");
				return null;
			}

			string savedKey = context == null ? null : context.GetSavedLicenseKey(type, null);
			if (savedKey == null)
			{
				if (allowExceptions)
					throw new FileNotFoundException("No licence key is saved for " + attribute.ComponentName + ".", type.FullName + ".licenses");
				return null;
			}

			if (products != null)
			{
				foreach (UltraProductInfoBase product in products)
				{
					UltraLicense license = product == null ? null : product.GetRunTimeLicense(attribute.ComponentName, savedKey);
					if (license != null)
						return license;
				}
			}

			if (allowExceptions)
				throw new LicenseException(type, instance, "The saved licence key of " + attribute.ComponentName + " is not valid.");
			return null;
		}
	}
}
