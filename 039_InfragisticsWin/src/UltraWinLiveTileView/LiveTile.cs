using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A tile that shows its frames for its size in turn (<see cref="DefaultView"/>), the next one
	/// every few seconds; at the small size it shows its small image.
	/// </summary>
	public class LiveTile : TileBase
	{
		private LiveTileView defaultView;

		/// <summary>Creates a live tile.</summary>
		public LiveTile()
		{
		}

		/// <summary>The tile's frames.</summary>
		public LiveTileView DefaultView
		{
			get
			{
				if ( null == this.defaultView )
					this.defaultView = new LiveTileView( this );
				return this.defaultView;
			}
		}

		/// <summary>The frame the tile shows at its size for the step of the view's frame timer, else null.</summary>
		internal LiveTileFrameBase GetCurrentFrame( int step )
		{
			switch ( this.CurrentSize )
			{
				case TileSize.Medium:
					return 0 == this.DefaultView.MediumFrames.Count ? null : this.DefaultView.MediumFrames[ step % this.DefaultView.MediumFrames.Count ];
				case TileSize.Wide:
				case TileSize.Large:
					return 0 == this.DefaultView.WideFrames.Count ? null : this.DefaultView.WideFrames[ step % this.DefaultView.WideFrames.Count ];
				default:
					return null;
			}
		}
	}
}
