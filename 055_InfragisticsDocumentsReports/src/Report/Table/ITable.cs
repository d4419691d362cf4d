using System.Collections.Generic;

namespace Infragistics.Documents.Reports.Report.Table
{
    /// <summary>
    /// A table of rows that flows over as many pages as it needs.
    /// </summary>
    public interface ITable
    {
        Margins Margins { get; set; }

        ITableRow AddRow();
    }

    internal class Table : ITable
    {
        private readonly List<TableRow> _rows = new List<TableRow>();

        public Margins Margins { get; set; } = new Margins( 0 );

        public ITableRow AddRow()
        {
            TableRow row = new TableRow();
            _rows.Add( row );
            return row;
        }

        /// <summary>
        /// Draws the rows one under the other from the flow's position, inside the table's
        /// margins; a row that doesn't fit on the rest of the page starts a new page.
        /// </summary>
        internal void Flow( PageFlow flow )
        {
            flow.Y += Margins.Top;
            float width = flow.Width - Margins.Left - Margins.Right;
            foreach ( TableRow row in _rows )
            {
                float[] widths = row.CellWidths( width );
                float height = 0;
                for ( int c = 0; c < widths.Length; c++ )
                    height = System.Math.Max( height, row.Cells[c].MeasureHeight( widths[c] ) );

                if ( flow.Y + height > flow.Bottom - Margins.Bottom && flow.Y > flow.Top + Margins.Top )
                {
                    flow.NewPage();
                    flow.Y += Margins.Top;
                }

                float left = flow.Left + Margins.Left;
                for ( int c = 0; c < widths.Length; c++ )
                {
                    row.Cells[c].Draw( flow.Canvas, left, flow.Y, widths[c], height );
                    left += widths[c];
                }
                flow.Y += height;
            }
            flow.Y += Margins.Bottom;
        }
    }
}
