/*
 * Holds constant strings naming a resource base, an assembly and its product metadata, plus one
 * static resource customizer instance that every caller shares.
 */
using System;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.ImageLibraryDesigner.Internal
{
    internal class AssemblyRef
    {
        internal const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime.strings";
        private const string AssemblyPrefix = "Infragistics";
        /// <summary>
        /// A full assembly name, so it is usable wherever an assembly must be referenced by string.
        /// </summary>
        public const string Design = "Infragistics.Win.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        internal const string AssemblyName = "Infragistics.Win.AppStylistSupport";
        internal const string AssemblyProduct = "Infragistics.Win.AppStylistSupport";
        internal const string AssemblyDescriptionBase = "Infragistics AppStylistSupport Control class library";
        internal const string Configuration = "Release";
        internal const string ProductTitleSuffix = "";
    }

    internal class ResourceCustomizerLocator
    {
        /// <summary>
        /// Created once on first use of this class and never reassigned.
        /// </summary>
        internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
    }
}
