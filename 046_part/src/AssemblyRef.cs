/*
 * Holds compile-time string constants naming this assembly, its product, its description, its
 * string resource base name and a design-time assembly. Because they are const, their values are
 * copied into any code that uses them at compile time, and they can be used as attribute
 * arguments.
 */
using System;

internal class AssemblyRef
{
    public const string BaseResourceName           = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";
    internal const string AssemblyPrefix           = "Infragistics";
    internal const string DesignAssemblyPrefix     = "Infragistics";
    /// <summary>
    /// A full assembly display name (name, version, culture, public key token), so it points to one
    /// exact strong-named assembly rather than any version.
    /// </summary>
    public const string Design                     = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName             = "Infragistics.Win.UltraWinGrid.ExcelExport.v26.1";
    internal const string AssemblyProduct          = "Infragistics.Win.UltraWinGrid.ExcelExport";
    internal const string AssemblyDescriptionBase  = "Infragistics UltraWinGrid Excel Export class library";
    internal const string Configuration            = "Release";
    internal const string ProductTitleSuffix       = "";    
}
