using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Arranges visible items on a grid, with ItemSpacing pixels before the first cell and after
	/// every cell on both axes. Each item's cell comes from its IGridPositionLayoutConstraint, and
	/// items without one are not positioned.
	/// </summary>
	internal class GridLayoutManager : LayoutManagerBase
	{
		private const int ItemSpacing = 10;

		// Properties
		//
		private double actualColumnWidth;
		private double actualRowHeight;
		int columnCount;
		int rowCount;

		#region Methods

		// Public Methods
		#region CalculateMinimumSize
		public override Size CalculateMinimumSize(ILayoutContainer container, object containerContext)
		{
			// The grid asks for no minimum or preferred size. Cell sizes come from
			// GetCellDimensions and the container bounds instead.
			return Size.Empty;
		} 
		#endregion //CalculateMinimumSize

		#region CalculatePreferredSize
		public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			return Size.Empty;
		} 
		#endregion //CalculatePreferredSize

		#region LayoutContainer
		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			Rectangle bounds = container.GetBounds(containerContext);

			// With empty bounds nothing is positioned, so items keep their previous rectangles.
			if (bounds.IsEmpty)
				return;

			for (int i = 0; i < this.LayoutItems.Count; i++)
			{
				ILayoutItem item = this.LayoutItems[i];

				if (false == item.IsVisible)
					continue;

				IGridPositionLayoutConstraint gridConstraint = this.LayoutItems.GetConstraint(item) as IGridPositionLayoutConstraint;

				if (gridConstraint != null)
				{
					// Take into account the spacing and the actual
					// computed dimensions.
					//
					int xItemSpacing   = (gridConstraint.Column + 1) * ItemSpacing;
					// Column c starts after c+1 gaps plus c cell widths. For example, with width
					// 100.4 and c=2 the offset is 30 + round(200.8) = 231. Rounding the product
					// rather than the width keeps fractional widths from accumulating error. The
					// cell width itself is truncated, so a cell can end up to a pixel short of the
					// next one.
					int x = bounds.X + xItemSpacing + (int)System.Math.Round(gridConstraint.Column * this.actualColumnWidth);

					int yItemSpacing   = (gridConstraint.Row + 1) * ItemSpacing;
					int y = bounds.Y + yItemSpacing + (int)System.Math.Round(gridConstraint.Row * this.actualRowHeight);

					container.PositionItem(item, new Rectangle(x, y, (int)this.actualColumnWidth, (int)this.actualRowHeight), containerContext);

				}
			}

		} 
		#endregion //LayoutContainer

		#endregion //Methods	

		#region Methods

		#region ValidateConstraintObject
		protected override void ValidateConstraintObject(object constraint)
		{
			// We allow constraints to be any object so we can allow people to
			// just tile objects.
			//
		} 
		#endregion //ValidateConstraintObject

		#region GetCellDimensions
		/// <summary>
		/// Cell size is the even share of the container after spacing, but never smaller than the
		/// largest minimum size among visible items. For example, width 500 with 4 columns gives
		/// (500 - 50) / 4 = 112.5. A ColumnCount or RowCount of zero divides by zero here and
		/// yields Infinity or NaN, because the division is done in double.
		/// </summary>
		internal void GetCellDimensions(System.Drawing.Rectangle containerBounds, out double actualColumnWidth, out double actualRowHeight)
		{
			Size maxItemSize = Size.Empty;

			for (int i = 0; i < this.LayoutItems.Count; i++)
			{
				ILayoutItem item = this.LayoutItems[i];
				
				// Tell the tile we want to get its drag restriction minimum size.
				//
				TileLayoutItem tileItem = item as TileLayoutItem;
				// AreDraggedTilesVisible is raised only while IsVisible and MinimumSize are read, so dragged tiles
				// count toward the size. The finally block restores it even when the loop
				// continues past a hidden item.
				Size itemSize = Size.Empty;
				if (null != tileItem)
					tileItem.AreDraggedTilesVisible = true;

				try
				{
					if (false == item.IsVisible)
						continue;

					// MinimumSize is read while the flag is set, so it reflects the drag
					// restriction minimum size.
					itemSize = item.MinimumSize;
				}
				finally
				{
					if (null != tileItem)
						tileItem.AreDraggedTilesVisible = false;
				}

				maxItemSize.Width = Math.Max(maxItemSize.Width, itemSize.Width);
				maxItemSize.Height = Math.Max(maxItemSize.Height, itemSize.Height);
			}

			int columnSpacing = (this.ColumnCount + 1) * ItemSpacing;
			double actualCellWidth = (containerBounds.Width - columnSpacing) / (double)this.ColumnCount;
			actualColumnWidth = Math.Max(actualCellWidth, (double)maxItemSize.Width);

			// This uses the rowCount field directly, while the column case goes through
			// ColumnCount. The two read the same value.
			int rowHeight = (this.rowCount + 1) * ItemSpacing;
			double actualCellHeight = (containerBounds.Height - rowHeight) / (double)this.RowCount;
			actualRowHeight = Math.Max(actualCellHeight, (double)maxItemSize.Height);
		} 
		#endregion //GetCellDimensions

		#endregion //Methods	
	
		#region Properties

		#region ActualColumnWidth
		public double ActualColumnWidth
		{
			get { return this.actualColumnWidth; }
			set { this.actualColumnWidth = value; }
		} 
		#endregion //ActualColumnWidth

		#region ActualRowHeight
		public double ActualRowHeight
		{
			get { return this.actualRowHeight; }
			set { this.actualRowHeight = value; }
		} 
		#endregion //ActualRowHeight

		#region ColumnCount
		public int ColumnCount
		{
			get { return this.columnCount; }
			set { this.columnCount = value; }
		} 
		#endregion //ColumnCount

		#region RowCount
		public int RowCount
		{
			get { return this.rowCount; }
			set { this.rowCount = value; }
		} 
		#endregion //RowCount

		#endregion //Properties
	}
} // namespace Infragistics.Win.Misc
