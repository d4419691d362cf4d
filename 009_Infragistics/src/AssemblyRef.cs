/*
 * Holds compile-time strings describing the assembly and the base name used to reach its
 * resources, plus one shared resource customizer instance.
 */
using System.Reflection;
using System.Resources;

internal class AssemblyRef
{
	// We still need to provide the base name since that is how we access 
	// the resources.
	public const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime.strings";

    #region Private Constants

    private const string AssemblyPrefix = "Fensarix"; 

    #endregion // Private Constants


	#region Internal Constants

	internal const string AssemblyName = "Fensarix.Win.AppStylist.v18.2";
	internal const string AssemblyProduct = "Fensarix.Win.AppStylist";
	internal const string AssemblyDescriptionBase = "AppStylist for Windows Forms";
	internal const string Configuration = "Release";

		internal const string ProductTitleSuffix = "";

    #endregion // Internal Constants

}

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Created once, when the class is first used, and every caller shares this single instance.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
