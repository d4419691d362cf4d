/// <summary>
/// Gathers compile-time string constants that identify an assembly: the base name of its string
/// resources, a strong-named reference to a design-time assembly, and its name, product,
/// description and build configuration. Being const, each value is compiled into the code that uses
/// it.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.DocumentExport.strings";

    private const string AssemblyPrefix = "Infragistics4";

    public const string Design = "Infragistics4.Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const string AssemblyName = "Infragistics4.Win.UltraWinGrid.DocumentExport.v18.2";

    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinGrid.DocumentExport";

    internal const string AssemblyDescriptionBase = "Infragistics UltraWinGrid Document Export class library";

    internal const string Configuration = "Release";

    internal const string ProductTitleSuffix = "";
}
