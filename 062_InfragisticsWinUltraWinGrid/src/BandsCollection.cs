using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The bands of a layout, the data source's list first.</summary>
	public class BandsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraGridLayout layout;

		internal BandsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>True: bands come from the data source.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>Bands of two relations may have the same name.</summary>
		protected override bool AllowDuplicateKeys { get { return true; } }

		/// <summary>The layout.</summary>
		public UltraGridLayout Layout { get { return this.layout; } }

		/// <summary>The band at the index.</summary>
		public UltraGridBand this[ int index ] { get { return (UltraGridBand)this.GetItem( index ); } }

		/// <summary>The band with the key (the list or relation name).</summary>
		public UltraGridBand this[ string key ] { get { return (UltraGridBand)this.GetItem( key ); } }

		internal void InternalAddBand( UltraGridBand band )
		{
			this.InternalAdd( band );
		}

		internal void InternalClearBands()
		{
			this.InternalClear();
		}
	}
}
