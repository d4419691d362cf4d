using System;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.WebUI.UltraWebGrid.DocumentExport
{
    /// <summary>
    /// Event arguments about a grid row being exported into a table of the report.
    /// </summary>
    public class DocumentRowEventArgs : EventArgs
    {
        public DocumentRowEventArgs(UltraGridRow gridRow, ITable containingTable)
        {
            this.GridRow = gridRow;
            this.ContainingTable = containingTable;
        }

        /// <summary>The grid row being exported.</summary>
        public UltraGridRow GridRow { get; private set; }

        /// <summary>The table of the report that gets the row.</summary>
        public ITable ContainingTable { get; private set; }
    }
}
