using System;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Event arguments of the UltraInkProvider.PenInputPanelDroppingDown event, raised while the
	/// pen input panel is being shown.
	/// </summary>
	public class PenInputPanelDroppingDownEventArgs : EventArgs
	{
	}
}
