using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The content of a medium frame: an image filling the tile.</summary>
	public class TileMediumImage : TileFrameContentBase
	{
		private TileScaledImage image = new TileScaledImage( null );

		/// <summary>Creates the content.</summary>
		public TileMediumImage()
		{
		}

		/// <summary>The image.</summary>
		public TileScaledImage Image
		{
			get { return this.image; }
		}

		internal override TileScaledImage ContentImage
		{
			get { return this.image; }
		}
	}
}
