using System;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.WebUI.UltraWebGrid.DocumentExport
{
    /// <summary>
    /// Event arguments about the margin row added to a table after a collection of grid rows.
    /// </summary>
    public class MarginRowEventArgs : EventArgs
    {
        public MarginRowEventArgs(RowsCollection rows, ITable containingTable)
        {
            this.Rows = rows;
            this.ContainingTable = containingTable;
        }

        /// <summary>The rows the margin row follows.</summary>
        public RowsCollection Rows { get; private set; }

        /// <summary>The table of the report that gets the margin row.</summary>
        public ITable ContainingTable { get; private set; }
    }
}
