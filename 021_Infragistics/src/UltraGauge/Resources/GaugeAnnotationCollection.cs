using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The annotations drawn on a gauge component (IGaugeComponent.Annotations).
	/// </summary>
	public class GaugeAnnotationCollection : CollectionBase
	{
	}
}
