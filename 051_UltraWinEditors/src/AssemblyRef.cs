/*
 * Holds compile-time string constants: a resource base name, two full assembly references, and the
 * parts from which this assembly's name, product and description strings are built.
 */
using System;

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinEditors.strings";

    /// <summary>
    /// A full assembly display name, with version, culture and public key token.
    /// </summary>
    public const string WinDesign = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    /// <summary>
    /// SupportDialogs assembly reference.
    /// </summary>
    public const string SupportDialogs = "Infragistics.Win.SupportDialogs.v26.1, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const string AssemblyPrefix = "Infragistics";
    /// <summary>
    /// Built from AssemblyPrefix, so changing the prefix changes this name, AssemblyProduct and
    /// AssemblyDescriptionBase together.
    /// </summary>
    internal const string AssemblyName = AssemblyPrefix + ".Win.UltraWinEditors.v26.1";
    internal const string AssemblyProduct = AssemblyPrefix + ".Win.UltraWinEditors";
    internal const string AssemblyDescriptionBase = AssemblyPrefix + " UltraWinEditors class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";

}
