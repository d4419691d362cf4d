namespace Infragistics.Win.Ink
{
    using System;

    /// <summary>
    /// This class is used to validate license keys at runtime.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
    {
        #region Member Variables

		/// <summary>
		/// Filled once by the static constructor and shared by every instance of the attribute.
		/// </summary>
		private static Infragistics.Shared.UltraProductInfoBase[] products;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraLicenseAttribute"/>
        /// </summary>
        /// <param name="componentName">The name of the component.</param>
        internal UltraLicenseAttribute(string componentName) : base(componentName)
        {
        }

        #endregion //Constructor

		#region GetLicensedWithProducts

		/// <summary>
		/// Returns a collection of product information that this component may be licensed with.
		/// </summary>
		/// <returns>An array of product information.</returns>
		public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared array itself, so a caller that changes its elements changes them
			// for every later caller.
			return products;
		}
		#endregion // GetLicensedWithProducts

        /// <summary>
        /// Runs once before the first use of the type, so products is never null when
        /// GetLicensedWithProducts is called.
        /// </summary>
        static UltraLicenseAttribute()
        {
			// Each entry names a product suite whose license also covers this component; any one
			// of them is enough.
			products = new Infragistics.Shared.UltraProductInfoBase[]
            {
                new Infragistics.Shared.UltraProductInfo("NetAdvantage 2005 Vol. 3", "Infragistics.NET.Advantage", "8414", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, 5, 3),
                
				new Infragistics.Shared.UltraProductInfo("Infragistics 2005 Vol. 3 - ASP.NET","Infragistics.ASPNET","8414", new Guid("{74E4F39B-61D3-4297-A6CE-14ECB1826C12}"), true, 5, 3),
                new Infragistics.Shared.UltraProductInfo("Infragistics 2005 Vol. 3 - Windows Forms","Infragistics.WinForms","8414", new Guid("{D7C50B8B-9F6E-4a04-B44B-BB7217C65518}"), true, 5 ,3),
            };
        }
    }
}
