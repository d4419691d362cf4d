using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The content of a wide frame: an image in the middle of the tile.</summary>
	public class TileWideImageAndText02 : TileFrameContentBase
	{
		private TileScaledImage image = new TileScaledImage( null );

		/// <summary>Creates the content.</summary>
		public TileWideImageAndText02()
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
