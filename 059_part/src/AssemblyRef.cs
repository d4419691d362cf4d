/// <summary>
/// Holds compile-time string constants that describe the assembly: its resource base name, naming
/// prefix, full name, product, description, configuration, and a product title suffix matching that
/// configuration.
/// </summary>
internal class AssemblyRef { public const string BaseResourceName = "Infragistics.Olap.Core.strings"; internal const string AssemblyPrefix = "Fensarix"; internal const string AssemblyName = "Fensarix.Olap.DataSource.Flat.v18.2"; internal const string AssemblyProduct = "Fensarix.Olap.DataSource.Flat"; internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource.Flat class library"; internal const string Configuration = "Trial"; internal const string ProductTitleSuffix = " [Trial]"; }
