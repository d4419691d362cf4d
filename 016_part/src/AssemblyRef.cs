/// <summary>
/// Holds compile-time string constants for the assembly's name, product, description, build
/// configuration, design-time assembly and resource base name, so attributes and resource lookups
/// share one definition.
/// </summary>
class AssemblyRef
{
    internal const string BinderAssemblyName = "Infragistics.Win.UltraDataSource.v26.1";
    internal const string AssemblyName = "Infragistics.Win.UltraWinDataSource.v26.1";
    internal const string AssemblyProduct = "Infragistics.Win.UltraWinDataSource";
    internal const string AssemblyDescriptionBase = "Infragistics UltraDataSource component class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
    /// <summary>
    /// Being a public const, this full name is copied into any referencing assembly when that
    /// assembly compiles, so changing it here needs those callers rebuilt.
    /// </summary>
    public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    public const string BaseResourceName = "Infragistics.Win.UltraWinDataSource.strings";
    private const string AssemblyPrefix = "Infragistics";
}
