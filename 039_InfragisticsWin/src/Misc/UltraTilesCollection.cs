using System;

namespace Infragistics.Win.Misc
{
	/// <summary>The tiles of an <see cref="UltraTilePanel"/>, in layout order.</summary>
	public class UltraTilesCollection : TileCollectionBase
	{
		internal UltraTilesCollection( UltraTilePanel tilePanel ) : base( tilePanel )
		{
		}

		/// <summary>Adds the tile after the others.</summary>
		public UltraTile Add( UltraTile tile )
		{
			this.InternalInsert( this.Count, tile );
			return tile;
		}

		/// <summary>Removes the tile (disposing it).</summary>
		public void Remove( UltraTile tile )
		{
			this.InternalRemove( tile );
		}

		internal override bool DisposesRemovedTilesByDefault
		{
			get { return true; }
		}

		internal override TilePanelPropertyIds PropertyID
		{
			get { return TilePanelPropertyIds.Tiles; }
		}

		internal override void OnTileInserted( int index, UltraTile tile )
		{
			this.TilePanel.OnTileAdded( tile );
		}

		internal override void OnTileRemoved( int index, UltraTile tile )
		{
			this.TilePanel.OnTileRemoved( tile );
		}
	}
}
