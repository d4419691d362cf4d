using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Event arguments passed when the value of a gauge marker has changed.
	/// </summary>
	public class MarkerEventArgs : EventArgs
	{
	}
}
