using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>What a static tile shows: its image in the middle and its text at the bottom.</summary>
	public class StaticTileView
	{
		private StaticTile tile;
		private string text;
		private TileScaledImage image;

		internal StaticTileView( StaticTile tile )
		{
			this.tile = tile;
		}

		/// <summary>The tile's text.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				this.tile.OnChanged();
			}
		}

		/// <summary>The tile's image.</summary>
		public TileScaledImage Image
		{
			get
			{
				if ( null == this.image )
					this.image = new TileScaledImage( this.tile );
				return this.image;
			}
		}
	}
}
