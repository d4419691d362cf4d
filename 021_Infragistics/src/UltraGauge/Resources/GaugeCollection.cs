using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The gauges of a gauge component (IGaugeComponent.Gauges). Each item added is announced
	/// through ItemAdded.
	/// </summary>
	public class GaugeCollection : CollectionBase
	{
		/// <summary>
		/// Raised after an item has been added to the collection.
		/// </summary>
		internal event GaugeCollectionItemAddedEventHandler ItemAdded;

		/// <summary>
		/// Raises ItemAdded once the item is in the collection.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);

			GaugeCollectionItemAddedEventHandler handler = this.ItemAdded;
			if (handler != null)
				handler(this, new GaugeCollectionItemAddedEventArgs(value));
		}
	}
}
