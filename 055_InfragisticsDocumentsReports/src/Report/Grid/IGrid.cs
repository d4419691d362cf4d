using System.Collections.Generic;

namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// A layout grid: columns of given widths and rows of cells.
    /// </summary>
    public interface IGrid
    {
        Height Height { get; set; }

        void ApplyPattern( GridPattern pattern );

        IGridColumn AddColumn();

        IGridRow AddRow();
    }

    internal class Grid : Element, IGrid
    {
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly List<GridRow> _rows = new List<GridRow>();

        public Height Height { get; set; }

        internal Margins Margins { get; set; } = new Margins( 0 );

        internal Paddings Paddings { get; set; } = new Paddings( 0 );

        public void ApplyPattern( GridPattern pattern )
        {
            // Margins and Paddings get new objects, so later changes to the pattern don't reach
            // this grid. A null part of the pattern leaves the grid's own value.
            if ( pattern.Margins != null )
                Margins = new Margins( pattern.Margins.Left, pattern.Margins.Top, pattern.Margins.Right, pattern.Margins.Bottom );
            if ( pattern.Paddings != null )
                Paddings = pattern.Paddings.Clone();
        }

        public IGridColumn AddColumn()
        {
            GridColumn column = new GridColumn();
            _columns.Add( column );
            return column;
        }

        public IGridRow AddRow()
        {
            GridRow row = new GridRow();
            _rows.Add( row );
            return row;
        }

        private float Horizontal
        {
            get { return Margins.Left + Margins.Right + Paddings.Left + Paddings.Right; }
        }

        private float Vertical
        {
            get { return Margins.Top + Margins.Bottom + Paddings.Top + Paddings.Bottom; }
        }

        /// <summary>
        /// The column widths: a column with a width takes it out of the inner width, the columns
        /// without one share what is left equally.
        /// </summary>
        private float[] ColumnWidths( float inner )
        {
            float[] widths = new float[_columns.Count];
            float left = inner;
            int open = 0;
            for ( int i = 0; i < widths.Length; i++ )
            {
                if ( _columns[i].Width != null )
                    left -= widths[i] = _columns[i].Width.Of( inner );
                else
                    open++;
            }
            // Only columns without a width are divided, so open is at least 1 whenever the
            // division runs. For example, inner 300 with one 100 column and two open ones gives
            // 100 each.
            for ( int i = 0; i < widths.Length; i++ )
                if ( _columns[i].Width == null )
                    widths[i] = left / open;
            return widths;
        }

        private float[] RowHeights( float[] widths )
        {
            float[] heights = new float[_rows.Count];
            for ( int r = 0; r < _rows.Count; r++ )
            {
                List<GridCell> cells = _rows[r].Cells;
                // Cells past the last column are neither measured nor drawn. A row with fewer
                // cells than columns leaves the rest of its columns empty.
                for ( int c = 0; c < cells.Count && c < widths.Length; c++ )
                {
                    Margins m = _columns[c].Margins;
                    // A row is as tall as its tallest cell plus that column's top and bottom
                    // margins. A row with no cells is 0 high.
                    heights[r] = System.Math.Max( heights[r], cells[c].MeasureHeight( widths[c] - m.Left - m.Right ) + m.Top + m.Bottom );
                }
            }
            return heights;
        }

        internal override float MeasureWidth( float width )
        {
            return width;
        }

        internal override float MeasureHeight( float width )
        {
            float sum = Vertical;
            // Rows are measured in the width left after the grid's own margins and paddings, and
            // the vertical margins and paddings are added back to the total.
            foreach ( float h in RowHeights( ColumnWidths( width - Horizontal ) ) )
                sum += h;
            return sum;
        }

        /// <summary>
        /// Draws the rows; a grid with a height of its own gives the room its rows don't take to
        /// its rows in equal parts.
        /// </summary>
        internal override void Draw( PageCanvas canvas, float x, float y, float width, float height )
        {
            float[] widths = ColumnWidths( width - Horizontal );
            float[] heights = RowHeights( widths );
            // The row count check keeps the division below from running with no rows.
            if ( Height != null && _rows.Count > 0 )
            {
                // Only room beyond the natural height is shared out, and a grid that already needs
                // more is never shrunk. For example, Height giving 300 with a natural 240 over 3
                // rows adds 20 to each row.
                float extra = Height.Of( height ) - MeasureHeight( width );
                for ( int r = 0; r < heights.Length; r++ )
                    heights[r] += System.Math.Max( 0, extra ) / _rows.Count;
            }

            float top = y + Margins.Top + Paddings.Top;
            for ( int r = 0; r < _rows.Count; r++ )
            {
                float left = x + Margins.Left + Paddings.Left;
                List<GridCell> cells = _rows[r].Cells;
                for ( int c = 0; c < cells.Count && c < widths.Length; c++ )
                {
                    Margins m = _columns[c].Margins;
                    cells[c].Draw( canvas, left + m.Left, top + m.Top, widths[c] - m.Left - m.Right, heights[r] - m.Top - m.Bottom );
                    // The next cell starts a full column width on, so column margins sit inside
                    // each column's width.
                    left += widths[c];
                }
                top += heights[r];
            }
        }
    }
}
