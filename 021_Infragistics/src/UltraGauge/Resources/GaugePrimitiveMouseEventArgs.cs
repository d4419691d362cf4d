using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Event arguments passed when the mouse acts on a primitive of a gauge.
	/// </summary>
	public class GaugePrimitiveMouseEventArgs : EventArgs
	{
	}
}
