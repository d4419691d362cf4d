using System.Resources;
using System.Reflection;

// <summary>
// Associates names of binary and source files related to the current assembly (independent of where the build takes place).
// </summary>
internal class AssemblyRef 
{
    // Name of the assembly
    internal const string AssemblyName = "Infragistics.Win.UltraWinCalcManager.v23.2.FormulaBuilder";
    /// <summary>
    /// Product name kept separate from AssemblyName, which adds the FormulaBuilder suffix to this
    /// same root.
    /// </summary>
    internal const string AssemblyProduct = "Infragistics.Win.UltraWinCalcManager";
    internal const string AssemblyDescriptionBase = "Infragistics UltraCalcManager component designer library";
    /// <summary>
    /// Fixed value, so it does not follow the configuration actually used for the build.
    /// </summary>
    internal const string Configuration = "Release";        

    // Base name of the strings resource file (localized for different locales)
    public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.FormulaBuilder.strings";

    private const string AssemblyPrefix = "Infragistics";        
}

// A class, intended for internal use, that provides the current instance of the ResourceCustomizer as defined for the current assembly
internal class ResourceCustomizerLocator
{
    /// <summary>
    /// Created once per app domain; every lookup through this locator shares the same customizer
    /// and its customizations.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
