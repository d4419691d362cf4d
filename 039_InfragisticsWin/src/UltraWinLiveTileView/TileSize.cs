namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The size of a tile (at 100 percent): small 70 by 70, medium 150 by 150, wide 310 by 150, large 310 by 310.</summary>
	public enum TileSize
	{
		/// <summary>70 by 70; shows the tile's small image.</summary>
		Small = 0,

		/// <summary>150 by 150.</summary>
		Medium = 1,

		/// <summary>310 by 150.</summary>
		Wide = 2,

		/// <summary>310 by 310.</summary>
		Large = 3,
	}
}
