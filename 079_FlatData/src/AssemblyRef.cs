/*
 * Marks the assembly for delay signing and holds string constants naming the assembly, its
 * product, description, build configuration and resource base.
 */
using System.Reflection;

[assembly: AssemblyDelaySign(true)]

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Olap.Core.strings";

    #region Constants

    internal const string AssemblyPrefix    = "Fensarix";
    internal const string AssemblyName = "Fensarix.Olap.DataSource.Flat.v14.1";
    internal const string AssemblyProduct = "Fensarix.Olap.DataSource.Flat";
    internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource.Flat class library";

    /// <summary>
    /// Fixed at Release as a constant, whatever the actual build settings are.
    /// </summary>
    internal const string Configuration = "Release";

    internal const string ProductTitleSuffix = "";

#endregion Constants
}
