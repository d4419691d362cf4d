namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A frame a live tile shows at the wide and large sizes.</summary>
	public class LiveTileFrameWide : LiveTileFrameBase
	{
	}
}
