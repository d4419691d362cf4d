/*
 * Holds compile-time string constants that name the assembly, its design-time companion assembly
 * and its string resource base, all built from one shared prefix.
 */
namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    using System;
    using System.Reflection;

    internal class AssemblyRef
    {
        // The base name for the string resources of the assembly
        public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";

        // Shared strings.
        internal const string AssemblyPrefix = "Fensarix";
        internal const string DesignAssemblyPrefix = AssemblyPrefix;
        public const string Design = AssemblyRef.DesignAssemblyPrefix + ".Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// C# resolves constants regardless of the order they are declared in, so AssemblyProduct
        /// can be used here before its own declaration; the result is that name with a version
        /// suffix added.
        /// </summary>
        internal const string AssemblyName = AssemblyRef.AssemblyProduct + ".v18.2";
        internal const string AssemblyProduct = AssemblyRef.AssemblyPrefix + ".Win.UltraWinGrid.ExcelExport";
        internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Excel Export class library";
        internal const string Configuration = "Release";
        internal const string ProductTitleSuffix = "";
    }
}
