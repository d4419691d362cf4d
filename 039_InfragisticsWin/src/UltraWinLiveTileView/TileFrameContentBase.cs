using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>What a frame of a live tile shows.</summary>
	public abstract class TileFrameContentBase
	{
		/// <summary>Creates the content.</summary>
		protected TileFrameContentBase()
		{
		}

		/// <summary>The picture of the content.</summary>
		internal abstract TileScaledImage ContentImage { get; }
	}
}
