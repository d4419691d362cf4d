/// <summary>
/// Exposes one shared ResourceCustomizer, created once when the type initializes.
/// </summary>
internal class ResourceCustomizerLocator
{
    #region Variables
    
    /// <summary>
    /// Readonly, so callers can't swap in another instance.
    /// </summary>
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
    
    #endregion Variables
}
