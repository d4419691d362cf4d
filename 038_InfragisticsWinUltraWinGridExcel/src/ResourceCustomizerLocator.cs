/*
 * Provides a single shared ResourceCustomizer instance, created once on first use.
 */
namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    using Infragistics.Shared;

    internal class ResourceCustomizerLocator
    {
        internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
    }
}
