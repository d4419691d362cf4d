/*
 * Gathers constant strings naming this library's resources and assemblies; each name is built at
 * compile time by joining the shared prefix, so changing that prefix changes all of them together.
 */
using System;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.WordWriter
{
	/// <summary>
	/// Provides all information needed to locate the core product assembly.
	/// </summary>
	internal class AssemblyRef
	{
        #region Constants and data

        public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.WordWriter.strings";

		private const string AssemblyPrefix = "Infragistics";
		internal const string DesignAssemblyPrefix = AssemblyPrefix;
        /// <summary>
        /// A full strong-name display string with name, version, culture and public key token,
        /// unlike the shorter names below, which omit culture and key token.
        /// </summary>
        public const string Design = DesignAssemblyPrefix + ".Win.v26.1.Design" + ", Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

        internal const string AssemblyName = AssemblyPrefix + ".Win.UltraWinGrid.WordWriter" + ".v26.1";
        internal const string AssemblyProduct = AssemblyPrefix + ".Win.UltraWinGrid.WordWriter";
        internal const string AssemblyDescriptionBase = AssemblyPrefix + " " + "UltraWinGrid Word Writer class library";

        internal const string Configuration = "Release";
        internal const string ProductTitleSuffix = "";
        #endregion //Constants and data

    }
}
