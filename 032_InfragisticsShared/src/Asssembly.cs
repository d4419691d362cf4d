namespace Infragistics.Shared
{
    using System ; // this is so that all the context for other classes that are modified does not get lost... if you modify the generateshared to use explicit usings you can get rid of this thing

	/// <summary>
	/// Defines some static constants that can be used to get the version and build of the infragistics Shared .NET Controls.
	/// </summary>
	internal sealed class AssemblyVersion
	{
        #region Constants

        /// <summary>
        /// The Major and Minor version of the product in the format 8.1
        /// </summary>
		public const string MajorMinor				= "12.1";

        /// <summary>
        /// The Build number of the product
        /// </summary>
        public const string Build = "20121";

        /// <summary>
        /// The revision number of the product
        /// </summary>
        public const string Revision = "2135";

        /// <summary>
        /// Product version in the format x.x.x.x
        /// </summary>
        public const string Version = "12.1.20121.2135";

        /// <summary>
        /// The Prefix of the Toolbox image
        /// </summary>
        public const string ToolBoxBitmapFolder = "ToolboxBitmaps.CLR2.";
		
		/// <summary>
        /// The name of the company.
		/// </summary>
        public const string CompanyName = "Infragistics Inc.";


        /// <summary>
        /// The year when copyright of the product ends in the format 2005.
        /// </summary>
        public const string EndCopyrightYear = "2012";

        /// <summary>
        /// The satellite contract version of the product.
        /// </summary>
        public const string SatelliteContractVersion = "12.1.0.0";

        /// <summary>
        /// The build configuration of the product.
        /// </summary>
        public const string Configuration = "Release";

		#endregion Constants

		#region ctor

        #region AssemblyVersion

		/// <summary>
        /// Initializes a new instance of the <see cref="AssemblyVersion"/> class.
		/// </summary>
		private AssemblyVersion()
		{
		}

		#endregion // AssemblyVersion

		#endregion // ctor
    }
}

/// <summary>
/// This Class is generated automatically. Do not ever change it.
/// </summary>
internal class AssemblyRef
{
    #region Constants     

    /// <summary>
    /// A ResourceManager looks strings up by this base name, so it must equal the embedded
    /// resource's manifest name (default namespace plus file name, without the .resources
    /// extension), or lookups fail at run time.
    /// </summary>
    public const string BaseResourceName = "Infragistics.Documents.Core.strings";
    internal const string AssemblyPrefix					= "Brarezo";
    /// <summary>
    /// The "v12.1" suffix is a literal, so it does not follow AssemblyVersion.MajorMinor; a version
    /// change needs both edited together.
    /// </summary>
    internal const string AssemblyName						= "Brarezo.Documents.Core.v12.1";
    /// <summary>
    /// Unlike AssemblyName, this carries no version suffix.
    /// </summary>
    internal const string AssemblyProduct					= "Brarezo.Documents.Core";    
    /// <summary>
    /// Named as a base, to be combined with other text rather than used alone.
    /// </summary>
    internal const string AssemblyDescriptionBase			= "Infragistics Document Core class library";
    /// <summary>
    /// Holds the same value as AssemblyVersion.Configuration, but the two are separate literals and
    /// do not update each other.
    /// </summary>
    internal const string Configuration                     = "Release";
    internal const string ProductTitleSuffix                = "";

    #endregion // Constants
}
