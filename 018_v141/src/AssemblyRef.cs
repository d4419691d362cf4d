/// <summary>
/// Holds compile-time string constants that describe the assembly: its name, prefix, product,
/// description base and build configuration, plus a BaseResourceName value that joins two resource
/// base names with a semicolon.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.CodedUITest.UIA.v14.1.strings;Infragistics.Win.CodedUITest.UIA.v14.1.Shared.strings";
    internal const string AssemblyPrefix = "Fensarix";
    internal const string AssemblyVisualStudioVersion = "";
    internal const string AssemblyName = "Fensarix.Win.CodedUITest.UIA.v14.1";
    internal const string AssemblyProduct = "Fensarix.Win.CodedUITest.UIA";
    internal const string AssemblyDescriptionBase = "Infragistics Coded UI Test Extension Plugin";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
