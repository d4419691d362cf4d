using System.Collections.Generic;

namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// A row of a layout grid; its cells fill the columns in order.
    /// </summary>
    public interface IGridRow
    {
        IGridCell AddCell();
    }

    internal class GridRow : IGridRow
    {
        internal readonly List<GridCell> Cells = new List<GridCell>();

        public IGridCell AddCell()
        {
            GridCell cell = new GridCell();
            Cells.Add( cell );
            return cell;
        }
    }
}
