using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A group of tiles under a caption.</summary>
	public class TileGroup : KeyedSubObjectBase
	{
		private string text;
		private TilesCollection tiles;
		internal UltraLiveTileView liveTileView;

		/// <summary>Creates a group with the key.</summary>
		public TileGroup( string key ) : base( key )
		{
		}

		/// <summary>The caption over the group.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if ( null != this.liveTileView )
					this.liveTileView.OnLayoutChanged();
			}
		}

		/// <summary>The group's tiles.</summary>
		public TilesCollection Tiles
		{
			get
			{
				if ( null == this.tiles )
					this.tiles = new TilesCollection( this );
				return this.tiles;
			}
		}

		/// <summary>The view holding the group.</summary>
		public UltraLiveTileView LiveTileView
		{
			get { return this.liveTileView; }
		}
	}
}
