namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A frame a live tile shows at the medium size.</summary>
	public class LiveTileFrameMedium : LiveTileFrameBase
	{
	}
}
