using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The tiles of a group, in the order they are laid out.</summary>
	public class TilesCollection : KeyedSubObjectsCollectionBase
	{
		private TileGroup group;

		internal TilesCollection( TileGroup group )
		{
			this.group = group;
		}

		/// <summary>False: tiles can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 10; } }

		/// <summary>The tile at the index.</summary>
		public TileBase this[ int index ] { get { return (TileBase)this.GetItem( index ); } }

		/// <summary>The tile with the key.</summary>
		public TileBase this[ string key ] { get { return (TileBase)this.GetItem( key ); } }

		/// <summary>Finds the tile with the key; false when there is none.</summary>
		public bool TryGetValue( string key, out TileBase tile )
		{
			int index = this.IndexOf( key );
			tile = index >= 0 ? this[ index ] : null;
			return index >= 0;
		}

		/// <summary>Adds the tile to the group.</summary>
		public int Add( TileBase tile )
		{
			int index = this.InternalAdd( tile );
			tile.group = this.group;
			tile.OnLayoutChanged();
			return index;
		}
	}
}
