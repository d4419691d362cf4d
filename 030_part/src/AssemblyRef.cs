/// <summary>
/// Holds compile-time string constants for the assembly: the base name used to look up localized
/// string resources, plus manifest values such as assembly name, product, description and a build
/// configuration marked as trial.
/// </summary>
internal class AssemblyRef
{    
     #region AssemblyDependencyStrings
     public const string BaseResourceName = "Infragistics.Olap.Core.strings";
     #endregion	//AssemblyDependencyStrings

     #region AssemblyManifestStrings
     internal const string AssemblyPrefix = "Fensarix";
     internal const string AssemblyName = "Fensarix.Olap.DataSource.v18.2";
     internal const string AssemblyProduct = "Fensarix.Olap.DataSource";
     internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource class library";
     internal const string Configuration = "Trial";
     internal const string ProductTitleSuffix = " [Trial]";
     #endregion	//AssemblyManifestStrings
}
