/// <summary>
/// Holds compile-time string constants for this assembly: its name, product, description, resource
/// base name, build configuration and a fully qualified design-time assembly reference; the file
/// also defines one shared resource customizer instance.
/// </summary>
internal class AssemblyRef
{
	internal const string AssemblyName = "Fensarix.Win.AppStylistSupport.v18.2";
	internal const string AssemblyProduct = "Fensarix.Win.AppStylistSupport";
	internal const string AssemblyDescriptionBase = "Infragistics AppStylistSupport Control class library";
	private const string AssemblyPrefix = "Fensarix";
	internal const string BaseResourceName = "Infragistics.Win.AppStyling.RunTime.strings";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
	public const string Design = "Fensarix.Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}
internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Static readonly, so it is created once when the type initializes, and every reader of this
	/// field gets the same instance.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
