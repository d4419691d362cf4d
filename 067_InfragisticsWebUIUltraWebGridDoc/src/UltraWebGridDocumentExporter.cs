using System;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.WebUI.UltraWebGrid.DocumentExport
{
    /// <summary>
    /// Exports the rows of an UltraWebGrid into a table of a report section: a table row per
    /// grid row, then an empty margin row. Handlers of <see cref="RowExporting"/> and
    /// <see cref="MarginRowExporting"/> can cancel a row.
    /// </summary>
    public class UltraWebGridDocumentExporter
    {
        public event EventHandler<RowExportingEventArgs> RowExporting;

        public event EventHandler<MarginRowExportingEventArgs> MarginRowExporting;

        public void Export(UltraWebGrid grid, ISection section)
        {
            ITable table = section.AddTable();
            foreach (UltraGridRow row in grid.Rows)
            {
                RowExportingEventArgs args = new RowExportingEventArgs(row, table);
                if (RowExporting != null)
                    RowExporting(this, args);
                if (args.Cancel)
                    continue;

                ITableRow tableRow = table.AddRow();
                foreach (UltraGridCell cell in row.Cells)
                    tableRow.AddCell().AddText().AddContent(cell.Text);
            }

            MarginRowExportingEventArgs marginArgs = new MarginRowExportingEventArgs(grid.Rows, table);
            if (MarginRowExporting != null)
                MarginRowExporting(this, marginArgs);
            if (!marginArgs.Cancel)
                table.AddRow().AddCell().AddText().AddContent("");
        }
    }
}
