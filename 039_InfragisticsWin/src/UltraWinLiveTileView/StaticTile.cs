using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A tile that always shows the same image and text (<see cref="DefaultView"/>).</summary>
	public class StaticTile : TileBase
	{
		private StaticTileView defaultView;

		/// <summary>Creates a static tile.</summary>
		public StaticTile()
		{
		}

		/// <summary>The image and text the tile shows.</summary>
		public StaticTileView DefaultView
		{
			get
			{
				if ( null == this.defaultView )
					this.defaultView = new StaticTileView( this );
				return this.defaultView;
			}
		}
	}
}
