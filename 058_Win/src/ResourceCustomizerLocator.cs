/*
 * Exposes one shared ResourceCustomizer instance, created during static initialization.
 */
using Infragistics.Win;
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer( );
}
