using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// A picture of a tile in the sizes for the display scales (80, 100, 140 and 180 percent); the
	/// view draws the one for its scale, else the nearest there is.
	/// </summary>
	public class TileScaledImage
	{
		private TileImageInfo scale80Percent;
		private TileImageInfo scale100Percent;
		private TileImageInfo scale140Percent;
		private TileImageInfo scale180Percent;
		private TileBase tile;

		internal TileScaledImage( TileBase tile )
		{
			this.tile = tile;
			this.scale80Percent = new TileImageInfo( this );
			this.scale100Percent = new TileImageInfo( this );
			this.scale140Percent = new TileImageInfo( this );
			this.scale180Percent = new TileImageInfo( this );
		}

		/// <summary>The image for 80 percent.</summary>
		public TileImageInfo Scale80Percent { get { return this.scale80Percent; } }

		/// <summary>The image for 100 percent.</summary>
		public TileImageInfo Scale100Percent { get { return this.scale100Percent; } }

		/// <summary>The image for 140 percent.</summary>
		public TileImageInfo Scale140Percent { get { return this.scale140Percent; } }

		/// <summary>The image for 180 percent.</summary>
		public TileImageInfo Scale180Percent { get { return this.scale180Percent; } }

		/// <summary>The image for the scale (100 for 100 percent), else the nearest one set; null when none is.</summary>
		public Image GetImage( int scalePercent )
		{
			TileImageInfo[] byScale = { this.scale80Percent, this.scale100Percent, this.scale140Percent, this.scale180Percent };
			int[] scales = { 80, 100, 140, 180 };
			Image best = null;
			int distance = int.MaxValue;
			for ( int i = 0; i < scales.Length; i++ )
			{
				int d = Math.Abs( scales[ i ] - scalePercent );
				if ( null != byScale[ i ].Image && d < distance )
				{
					best = byScale[ i ].Image;
					distance = d;
				}
			}
			return best;
		}

		internal void OnChanged()
		{
			if ( null != this.tile )
				this.tile.OnChanged();
		}
	}
}
