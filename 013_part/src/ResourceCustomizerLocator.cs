/// <summary>
/// Holds one shared resource customizer, created once when the type initializes.
/// </summary>
internal class ResourceCustomizerLocator
{
    internal static readonly global::Infragistics.Shared.ResourceCustomizer Customizer = new global::Infragistics.Shared.ResourceCustomizer();
}
