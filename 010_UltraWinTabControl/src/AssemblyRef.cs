/*
 * Holds compile-time string constants that name this library's assemblies, its string resource
 * base name and its build settings, plus one shared resource customizer; every member is static or
 * constant, so callers never create instances of these classes.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Resources;

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinTabControl.strings";
    internal const string AssemblyPrefix = "Infragistics";
    /// <summary>
    /// Full assembly display name (name, version, culture, public key token), so a reference made
    /// with it binds to one exact assembly.
    /// </summary>
    public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    /// <summary>
    /// Alias of Design, so both names always give the same string.
    /// </summary>
    public const string Infragistics_WinDesign = Design;
    public const string Infragistics_WinSupportDialogs = "Infragistics.Win.SupportDialogs.v26.1, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    /// <summary>
    /// The design assembly of the controls (the dock manager names its designers there).
    /// </summary>
    public const string InfragisticsWinDesign_ControlsAssembly = Design;
    /// <summary>
    /// Holds the same value as AssemblyName.
    /// </summary>
    internal const string BinderAssemblyName = "Infragistics.Win.UltraWinTabControl.v26.1";
    internal const string AssemblyName = "Infragistics.Win.UltraWinTabControl.v26.1";
    internal const string AssemblyProduct = "Infragistics.Win.UltraWinTabControl";
    internal const string AssemblyDescriptionBase = "Infragistics UltraTabControl class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}

internal class ResourceCustomizerLocator
{
    /// <summary>
    /// Created once, when the class is first used; readonly stops the field being reassigned but
    /// not changes to the shared object.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
