using System;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The frames a live tile turns through: those for the medium size and those for the wide and large sizes.</summary>
	public class LiveTileView
	{
		private LiveTileFramesCollection<LiveTileFrameMedium> mediumFrames;
		private LiveTileFramesCollection<LiveTileFrameWide> wideFrames;

		internal LiveTileView( LiveTile tile )
		{
			this.mediumFrames = new LiveTileFramesCollection<LiveTileFrameMedium>( tile );
			this.wideFrames = new LiveTileFramesCollection<LiveTileFrameWide>( tile );
		}

		/// <summary>The frames shown at the medium size.</summary>
		public LiveTileFramesCollection<LiveTileFrameMedium> MediumFrames
		{
			get { return this.mediumFrames; }
		}

		/// <summary>The frames shown at the wide and large sizes.</summary>
		public LiveTileFramesCollection<LiveTileFrameWide> WideFrames
		{
			get { return this.wideFrames; }
		}
	}
}
