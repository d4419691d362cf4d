/*
 * String constants describing this assembly, its resources and a design-time assembly reference;
 * being const, they can serve as attribute arguments.
 */
using System;

namespace Infragistics.Win.SupportDialogs
{
    /// <summary>
    ///  Constant values referring to the assembly.
    /// </summary>
    internal class AssemblyRef
    {
        /// <summary>
        /// Public const values are copied into any calling assembly at compile time, so changing
        /// this needs those callers rebuilt.
        /// </summary>
        public const string BaseResourceName = "Infragistics.Win.SupportDialogs.strings";
        internal const string AssemblyPrefix = "Infragistics";
        internal const string AssemblyName = "Infragistics.Win.SupportDialogs.v23.2";

        /// <summary>
        /// A full assembly display name; version, culture and public key token must all match for
        /// it to resolve.
        /// </summary>
        public const string Design = "Infragistics.Win.v23.2.Design, Version=23.2.20232.131, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

        internal const string AssemblyProduct = "Infragistics.Win.SupportDialogs";
        internal const string AssemblyDescriptionBase = "Infragistics support dialogs library";
        internal const string Configuration = "Release";
        internal const string ProductTitleSuffix = "";
    }
}
