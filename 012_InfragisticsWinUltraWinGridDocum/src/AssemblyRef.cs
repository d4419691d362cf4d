/*
 * Holds constant strings for the resource base name, the design assembly reference and this
 * library's assembly metadata, building several of them from one private prefix.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	// These are decleared internal so as not to pollute the assembly.
    internal class AssemblyRef
    {
        #region BaseResourceName

		public const string BaseResourceName = 
				"Infragistics.Win.UltraWinGrid.DocumentExport.strings";

        #endregion // BaseResourceName

        #region AssemblyPrefix

		private const string AssemblyPrefix = "Infragistics";

        #endregion // AssemblyPrefix

		#region Design

		/// <summary>
		/// Joins the prefix with name, version, culture and key token into one full assembly
		/// display name.
		/// </summary>
		public const string Design =

			AssemblyRef.AssemblyPrefix + ".Win.v26.1.Design" + ", Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion // Design

		/// <summary>
		/// Unlike AssemblyProduct, AssemblyName carries a version suffix.
		/// </summary>
		internal const string AssemblyName			= AssemblyRef.AssemblyPrefix + ".Win.UltraWinGrid" + ".DocumentExport.v26.1";
		internal const string AssemblyProduct		= AssemblyRef.AssemblyPrefix + ".Win.UltraWinGrid" + ".DocumentExport";
		
		internal const string AssemblyDescriptionBase	= "Infragistics" + " UltraWinGrid Document Export class library";
		internal const string Configuration				= "Release";
		internal const string ProductTitleSuffix		= "";

	}
}
