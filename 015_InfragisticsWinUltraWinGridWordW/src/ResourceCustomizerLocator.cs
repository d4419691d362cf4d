/*
 * Exposes one shared resource customizer, created once when the class initializes.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.WordWriter
{
	internal class ResourceCustomizerLocator
	{
        internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
    }
}
