/// <summary>
/// Holds one static ResourceCustomizer, created once when the type initializes and shared by every
/// caller.
/// </summary>
internal class ResourceCustomizerLocator
{
    public ResourceCustomizerLocator()
    {
    }

    internal readonly static Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
