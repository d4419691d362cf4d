using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The tile that was clicked.</summary>
	public class TileClickEventArgs : EventArgs
	{
		private TileBase tile;

		/// <summary>Creates the arguments for the tile.</summary>
		public TileClickEventArgs( TileBase tile )
		{
			this.tile = tile;
		}

		/// <summary>The tile.</summary>
		public TileBase Tile
		{
			get { return this.tile; }
		}
	}

	/// <summary>Handles <see cref="UltraLiveTileView.TileClick"/>.</summary>
	public delegate void TileClickEventHandler( object sender, TileClickEventArgs e );
}
