using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Olap;
using Infragistics.Olap.Core;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Places the headers of an axis: the grid of header cells (rows by columns, a spanning header
	/// in every grid slot it covers) and each header's bounds. Column headers are a row of the
	/// column header height per level, as wide as the columns they span; row headers are a row of
	/// the row header height per row, in a column per level as wide as its widest caption.
	/// </summary>
	internal static class HeaderLayout
	{
		internal static TableViewHeaderCell[,] GetHeaderGrid( string axisName, IList<TableViewHeaderCell> headers )
		{
			int rows = 0, columns = 0;
			if ( headers != null )
			{
				foreach ( TableViewHeaderCell header in headers )
				{
					rows = Math.Max( rows, header.RowIndex + Math.Max( 1, header.RowSpan ) );
					columns = Math.Max( columns, header.ColumnIndex + Math.Max( 1, header.ColumnSpan ) );
				}
			}

			TableViewHeaderCell[,] grid = new TableViewHeaderCell[ rows, columns ];
			if ( headers != null )
			{
				foreach ( TableViewHeaderCell header in headers )
				{
					for ( int r = header.RowIndex; r < header.RowIndex + Math.Max( 1, header.RowSpan ); r++ )
						for ( int c = header.ColumnIndex; c < header.ColumnIndex + Math.Max( 1, header.ColumnSpan ); c++ )
							grid[ r, c ] = header;
				}
			}

			return grid;
		}

		internal static Dictionary<TableViewHeaderCell, CellPosition> CalculatePositions( AxisType axisType, string axisName, Metrics metrics, IList<TableViewHeaderCell> headers, TableViewHeaderCell[,] grid, out Size extent )
		{
			var positions = new Dictionary<TableViewHeaderCell, CellPosition>();
			extent = Size.Empty;
			if ( headers == null || headers.Count == 0 )
				return positions;

			if ( axisType == AxisType.Columns )
			{
				UltraPivotGrid control = metrics.Control;
				control.Columns.Fixup( control.DataView, grid );
				Tuple<int, int>[] widths = Metrics.GetColumnWidths( control );
				int height = metrics.ColumnHeaderHeight;
				foreach ( TableViewHeaderCell header in headers )
				{
					int left, width;
					int spanX = Math.Max( 1, header.ColumnSpan );
					int spanY = Math.Max( 1, header.RowSpan );
					Metrics.GetColumnHeaderPosAndWidth( control, widths, header.ColumnIndex, spanX, out left, out width );
					positions[ header ] = new CellPosition( header.ColumnIndex, header.RowIndex, spanX, spanY,
						new Rectangle( left, header.RowIndex * height, width, spanY * height ) );
				}

				int totalWidth = widths.Length == 0 ? 0 : widths[ widths.Length - 1 ].Item1 + widths[ widths.Length - 1 ].Item2;
				extent = new Size( totalWidth, grid.GetLength( 0 ) * height );
			}
			else
			{
				int height = metrics.RowHeaderHeight;
				int levels = grid.GetLength( 1 );
				int[] levelWidths = new int[ levels ];
				foreach ( TableViewHeaderCell header in headers )
				{
					if ( Math.Max( 1, header.ColumnSpan ) != 1 )
						continue;
					int width = metrics.MeasureString( header.Caption, null ).Width + Metrics.HeaderPadding.Size.Width + 2;
					if ( header.IsExpandable )
						width += Metrics.ExpansionIndicatorSize.Width + Metrics.ExpansionIndicatorPadding.Size.Width;
					levelWidths[ header.ColumnIndex ] = Math.Max( levelWidths[ header.ColumnIndex ], width );
				}

				int[] lefts = new int[ levels + 1 ];
				for ( int i = 0; i < levels; i++ )
					lefts[ i + 1 ] = lefts[ i ] + levelWidths[ i ];

				foreach ( TableViewHeaderCell header in headers )
				{
					int spanX = Math.Max( 1, header.ColumnSpan );
					int spanY = Math.Max( 1, header.RowSpan );
					int right = lefts[ Math.Min( levels, header.ColumnIndex + spanX ) ];
					positions[ header ] = new CellPosition( header.ColumnIndex, header.RowIndex, spanX, spanY,
						new Rectangle( lefts[ header.ColumnIndex ], header.RowIndex * height, right - lefts[ header.ColumnIndex ], spanY * height ) );
				}

				extent = new Size( lefts[ levels ], grid.GetLength( 0 ) * height );
			}

			return positions;
		}

		/// <summary>
		/// The compact row layout: every row header in the first column.
		/// </summary>
		[Obsolete( "The compact row layout is not used; OlapDataView.Compact is false." )]
		internal static Dictionary<TableViewHeaderCell, CellPosition> CalculateRowHeaderPositionsCompact( string axisName, Metrics metrics, IList<TableViewHeaderCell> headers, TableViewHeaderCell[,] grid, out Size extent )
		{
			return CalculatePositions( AxisType.Rows, axisName, metrics, headers, grid, out extent );
		}
	}
}
