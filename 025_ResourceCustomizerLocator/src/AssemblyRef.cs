/// <summary>
/// Assembly Reference
/// </summary>
internal class AssemblyRef
{
    /// <summary>
    /// Base name passed to the resource manager to find this library's localized strings, so it
    /// must match the namespace-qualified name of the embedded strings resource. Unlike the other
    /// values here it is not built from AssemblyPrefix, so a build that replaces the prefix leaves
    /// it unchanged. Design is a separate literal as well: its name, version and public key token
    /// have to match the design assembly actually shipped, or loading it at design time fails.
    /// AssemblyName and AssemblyProduct are composed from AssemblyPrefix at compile time, so
    /// changing the prefix renames both, for example to
    /// "Fensarix.Win.UltraWinGrid.WordWriter.v18.2".
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1057:StringUriOverloadsCallSystemUriOverloads" )]
    public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.WordWriter.strings";
    
    /// <summary>
    /// Prefix used to identify the assembly name. This constant is used by 
    /// <see cref="AssemblyName"/>, <see cref="DesignAssemblyPrefix"/>, and more importantly 
    /// the install or build scripts -- which use a mechanism to replace this prefix 
    /// with a custom prefix.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores" )]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int" )]
    internal const string AssemblyPrefix = @"Fensarix";

    /// <summary>
    /// Prefix to the design assembly
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores" )]
    internal const string DesignAssemblyPrefix =  AssemblyPrefix;    
    
    /// <summary>
    /// This value is used to load the Win.v.Design assembly.
    /// </summary>
    public const string Design = "Fensarix.Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    /// <summary>
    /// The assembly name
    /// </summary>
    internal const string AssemblyName = global::AssemblyRef.AssemblyPrefix + ".Win.UltraWinGrid.WordWriter.v18.2";
	
    /// <summary>
    /// The product the assembly belongs to
    /// </summary>
    internal const string AssemblyProduct = AssemblyPrefix + ".Win.UltraWinGrid.WordWriter";
    
    /// <summary>
    /// The assembly description
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters" )]
    internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Word Writer class library";

    /// <summary>
    /// The build configuration, e.g. Debug or Release
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1057:StringUriOverloadsCallSystemUriOverloads" )]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1708:IdentifiersShouldDifferByMoreThanCase" )]
    internal const string Configuration = "Release";

    /// <summary>
    /// The string to add to the end of the product name.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters" )]
    internal const string ProductTitleSuffix = "";
}
