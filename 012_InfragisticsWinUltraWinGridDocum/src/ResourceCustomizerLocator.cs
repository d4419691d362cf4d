namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    /// <summary>
    /// This class simply provides a property to retrieve a customizer instance.
    /// </summary>
    internal class ResourceCustomizerLocator
    {
        /// <summary>
        /// Returns a customizer with which we can customize the display name and description of properties.
        /// </summary>
        internal static readonly Shared.ResourceCustomizer Customizer = new Shared.ResourceCustomizer();
    }
}
