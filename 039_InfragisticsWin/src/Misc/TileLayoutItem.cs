using System;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>An <see cref="UltraTile"/> as an item of the tile panel's <see cref="GridLayoutManager"/>.</summary>
	internal class TileLayoutItem : ILayoutItem
	{
		private UltraTile tile;
		private bool areDraggedTilesVisible;

		internal TileLayoutItem( UltraTile tile )
		{
			this.tile = tile;
		}

		internal UltraTile Tile
		{
			get { return this.tile; }
		}

		/// <summary>Set while the layout sizes cells, so that tiles being dragged still count (no tile is dragged here).</summary>
		internal bool AreDraggedTilesVisible
		{
			get { return this.areDraggedTilesVisible; }
			set { this.areDraggedTilesVisible = value; }
		}

		public Size MinimumSize
		{
			get { return this.tile.MinimumSize; }
		}

		public Size PreferredSize
		{
			get { return this.tile.Size; }
		}

		public bool IsVisible
		{
			get { return this.tile.VisibleInternal; }
		}
	}

	/// <summary>The cell of a tile in the grid.</summary>
	internal class TileGridPosition : IGridPositionLayoutConstraint
	{
		private int column;
		private int row;

		internal TileGridPosition( int column, int row )
		{
			this.column = column;
			this.row = row;
		}

		public int Column { get { return this.column; } }

		public int Row { get { return this.row; } }
	}
}
