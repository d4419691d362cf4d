using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A frame of a live tile: one of the contents the tile shows in turn.</summary>
	public abstract class LiveTileFrameBase
	{
		private TileFrameContentBase content;
		internal LiveTile tile;

		/// <summary>Creates a frame.</summary>
		protected LiveTileFrameBase()
		{
		}

		/// <summary>What the frame shows.</summary>
		public TileFrameContentBase Content
		{
			get { return this.content; }
			set
			{
				this.content = value;
				if ( null != this.tile )
					this.tile.OnChanged();
			}
		}
	}
}
