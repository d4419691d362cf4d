using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The region of the grid the rows scroll in: the grid's client area under its caption.</summary>
	public class RowScrollRegion
	{
		private UltraGridBase grid;

		internal RowScrollRegion( UltraGridBase grid )
		{
			this.grid = grid;
		}

		/// <summary>The top of the region in the grid's client coordinates.</summary>
		public int Top
		{
			get
			{
				UltraGridUIElement element = this.grid.GridElement;
				int top = element.RectInsideBorders.Top;
				if ( this.grid.DisplayLayout.CaptionVisibleResolved )
					top += element.LineHeight;
				return top;
			}
		}

		/// <summary>The height of the region that shows.</summary>
		public int ClippedExtent
		{
			get { return Math.Max( 0, this.grid.GridElement.RectInsideBorders.Bottom - this.Top ); }
		}
	}

	/// <summary>The region of the grid the columns scroll in: the grid's client area.</summary>
	public class ColScrollRegion
	{
		private UltraGridBase grid;

		internal ColScrollRegion( UltraGridBase grid )
		{
			this.grid = grid;
		}

		/// <summary>The left of the region in the grid's client coordinates.</summary>
		public int Left
		{
			get { return this.grid.GridElement.RectInsideBorders.Left; }
		}

		/// <summary>The width of the region that shows.</summary>
		public int ClippedExtent
		{
			get { return this.grid.GridElement.RectInsideBorders.Width; }
		}
	}
}
