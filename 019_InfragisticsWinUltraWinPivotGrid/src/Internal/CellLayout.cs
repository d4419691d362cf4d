using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Olap.Core;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Places the result cells: a cell's ordinal is its row times the column count plus its
	/// column; it is as wide as its column and as high as a row header.
	/// </summary>
	internal static class CellLayout
	{
		internal static TableViewResultCell[,] GetCellGrid( IList<TableViewResultCell> cells, int rowCount, int columnCount )
		{
			TableViewResultCell[,] grid = new TableViewResultCell[ rowCount, columnCount ];
			if ( cells == null || columnCount == 0 )
				return grid;

			foreach ( TableViewResultCell cell in cells )
			{
				int row = cell.CellOrdinal / columnCount;
				int column = cell.CellOrdinal % columnCount;
				if ( row < rowCount )
					grid[ row, column ] = cell;
			}

			return grid;
		}

		internal static List<Tuple<TableViewResultCell, CellPosition>> CalculatePositions( IList<TableViewResultCell> cells, Metrics metrics, int columnCount, int rowCount )
		{
			var positions = new List<Tuple<TableViewResultCell, CellPosition>>();
			UltraPivotGrid control = metrics.Control;
			Tuple<int, int>[] widths = Metrics.GetColumnWidths( control );
			int height = metrics.RowHeaderHeight;
			rowCount = Math.Max( rowCount, 1 );
			columnCount = Math.Max( columnCount, 1 );
			TableViewResultCell[,] grid = GetCellGrid( cells, rowCount, columnCount );

			for ( int r = 0; r < rowCount; r++ )
			{
				for ( int c = 0; c < columnCount && c < widths.Length; c++ )
				{
					Rectangle bounds = new Rectangle( widths[ c ].Item1, r * height, widths[ c ].Item2, height );
					positions.Add( Tuple.Create( grid[ r, c ], new CellPosition( c, r, 1, 1, bounds ) ) );
				}
			}

			return positions;
		}
	}
}
