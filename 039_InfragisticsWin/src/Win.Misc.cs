/*
 * Holds constant strings that name this assembly, its string resources, its design-time assembly
 * and a related toolbar assembly, so attributes and lookups share one spelling.
 */
using System;

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.Misc.strings";
    internal const string AssemblyPrefix = "Infragistics";
    internal const string BinderAssemblyName = "Infragistics.Win.UltraWinToolbars.v26.1";
    /// <summary>
    /// Unlike the other names, this is a full display name with version, culture and public key
    /// token, so it identifies one exact strong-named assembly.
    /// </summary>
    public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Infragistics.Win.Misc.v26.1";
    internal const string AssemblyProduct = "Infragistics.Win.Misc";
    internal const string AssemblyDescriptionBase = "Infragistics Miscellaneous Windows Forms Components";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
