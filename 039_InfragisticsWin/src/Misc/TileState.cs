using System;

namespace Infragistics.Win.Misc
{
	/// <summary>The state of an <see cref="UltraTile"/> in its <see cref="UltraTilePanel"/>.</summary>
	public enum TileState
	{
		/// <summary>Laid out in the grid with the other tiles (or, while a tile is large, in the strip beside it).</summary>
		Normal,
		/// <summary>Maximized: takes most of the panel, the other tiles sized down beside it.</summary>
		Large
	}

	/// <summary>The properties of an <see cref="UltraTilePanel"/> whose change is passed on.</summary>
	public enum TilePanelPropertyIds
	{
		/// <summary>The panel's tiles.</summary>
		Tiles
	}
}
