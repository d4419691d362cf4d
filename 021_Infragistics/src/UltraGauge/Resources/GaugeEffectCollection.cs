using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The effects applied to the drawing of a gauge component (IGaugeComponent.Effects).
	/// </summary>
	public class GaugeEffectCollection : CollectionBase
	{
	}
}
