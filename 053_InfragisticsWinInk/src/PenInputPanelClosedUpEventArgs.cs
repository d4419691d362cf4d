using System;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Event arguments of the UltraInkProvider.PenInputPanelClosedUp event, raised once the pen
	/// input panel has been hidden.
	/// </summary>
	public class PenInputPanelClosedUpEventArgs : EventArgs
	{
	}
}
