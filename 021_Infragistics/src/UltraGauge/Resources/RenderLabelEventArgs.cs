using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Event arguments passed when a gauge label is about to be drawn.
	/// </summary>
	public class RenderLabelEventArgs : EventArgs
	{
	}
}
