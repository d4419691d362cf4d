/*
 * Holds compile-time string constants for the assembly name, product, description and build
 * configuration, several built from one shared prefix.
 */
#region Using ...


#endregion // Using ...

#region Assembly

#region Infragistics.Olap.DataSource.Flat External Alias

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Olap.Core.strings";

    #region Assembly Name

    internal const string AssemblyPrefix = "Infragistics";
    internal const string AssemblyName = "Infragistics.Olap.DataSource.Flat";

    #endregion Assembly Name

    #region Product Title, Description, Configuration

    /// <summary>
    /// Joining constants is done at compile time, so the result is still a constant and can be used
    /// in attribute arguments.
    /// </summary>
    internal const string AssemblyProduct = AssemblyPrefix + "." + "Olap.DataSource.Flat";

    internal const string AssemblyDescriptionBase = AssemblyPrefix + " OLAP DataSource.Flat class library";

    internal const string Configuration = "Trial";

    /// <summary>
    /// With Configuration as shown, this evaluates to " [Trial]".
    /// </summary>
    internal const string ProductTitleSuffix = " [" + Configuration + "]";

    #endregion // Product Title, Description, Configuration
}

#endregion Infragistics.Olap.DataSource.Flat External Alias
#endregion Assembly
