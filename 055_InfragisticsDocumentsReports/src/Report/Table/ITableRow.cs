using System.Collections.Generic;

namespace Infragistics.Documents.Reports.Report.Table
{
    /// <summary>
    /// A row of a table.
    /// </summary>
    public interface ITableRow
    {
        ITableCell AddCell();
    }

    internal class TableRow : ITableRow
    {
        internal readonly List<TableCell> Cells = new List<TableCell>();

        public ITableCell AddCell()
        {
            TableCell cell = new TableCell();
            Cells.Add( cell );
            return cell;
        }

        /// <summary>
        /// A cell with a width takes it out of the row's width; the cells without one share
        /// what is left equally, so a single cell spans the row.
        /// </summary>
        internal float[] CellWidths( float width )
        {
            float[] widths = new float[Cells.Count];
            float left = width;
            int open = 0;
            for ( int i = 0; i < widths.Length; i++ )
            {
                if ( Cells[i].Width != null )
                    left -= widths[i] = Cells[i].Width.Of( width );
                else
                    open++;
            }
            for ( int i = 0; i < widths.Length; i++ )
                if ( Cells[i].Width == null )
                    widths[i] = left / open;
            return widths;
        }
    }
}
