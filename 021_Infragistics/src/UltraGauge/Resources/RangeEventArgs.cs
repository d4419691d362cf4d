using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Event arguments passed when a gauge range event is raised.
	/// </summary>
	public class RangeEventArgs : EventArgs
	{
	}
}
