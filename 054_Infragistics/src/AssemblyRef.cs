/*
 * Holds string constants that identify the sparkline assembly, its string resources and a
 * design-time assembly.
 */
using System;
using System.Drawing.Design;


internal class AssemblyRef
{
    internal const string BaseResourceName = "Infragistics.Win.DataVisualization.WindowsForms.Strings";
    
    /// <summary>
    /// Written as a full strong name, including version, culture and public key token, not a bare
    /// assembly name.
    /// </summary>
    public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const string AssemblyName = "Infragistics.Win.DataVisualization.UltraSparkline";
    internal const string AssemblyProduct = "Infragistics Ultimate";
    internal const string AssemblyDescriptionBase = "Sparkline Component for Windows Forms";
}
