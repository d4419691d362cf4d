using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Event arguments of the item-added event of a GaugeCollection: the item just added.
	/// </summary>
	internal class GaugeCollectionItemAddedEventArgs : EventArgs
	{
		private object item;

		internal GaugeCollectionItemAddedEventArgs(object item)
		{
			this.item = item;
		}

		/// <summary>
		/// The item added to the collection.
		/// </summary>
		public object Item
		{
			get { return this.item; }
		}
	}
}
