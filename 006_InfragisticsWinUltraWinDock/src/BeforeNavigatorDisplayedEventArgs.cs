using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Arguments of the BeforeNavigatorDisplayed event; a handler can cancel the display.
	/// </summary>
	public class BeforeNavigatorDisplayedEventArgs : CancelEventArgs
	{
	}

	/// <summary>Handles the BeforeNavigatorDisplayed event.</summary>
	public delegate void BeforeNavigatorDisplayedEventHandler( object sender, BeforeNavigatorDisplayedEventArgs e );
}
