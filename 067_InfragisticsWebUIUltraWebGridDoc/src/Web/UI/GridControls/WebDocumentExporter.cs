using System;
using System.Collections.Generic;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Table;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>Which records an export takes.</summary>
    public enum DataExportMode
    {
        DataInGridOnly,
        AllDataInDataSource
    }

    /// <summary>The file format of an exported document.</summary>
    public enum FileFormat
    {
        PDF,
        XPS
    }

    /// <summary>
    /// Event arguments of a grid cell being exported: the grid cell and the table cell of the
    /// report made for it.
    /// </summary>
    public class DocumentGridRecordItemExportingEventArgs : EventArgs
    {
        public DocumentGridRecordItemExportingEventArgs(GridRecordItem gridCell, ITableCell cellElement)
        {
            GridCell = gridCell;
            CellElement = cellElement;
        }

        public GridRecordItem GridCell { get; private set; }

        public ITableCell CellElement { get; private set; }
    }

    /// <summary>
    /// Exports a data grid into a report: a table with the column headers, the group rows, a row
    /// per record and the summary rows, as the grid shows them. A handler of
    /// <see cref="GridRecordItemExporting"/> can change each record cell of the table.
    /// </summary>
    public class WebDocumentExporter
    {
        public event EventHandler<DocumentGridRecordItemExportingEventArgs> GridRecordItemExporting;

        public string DownloadName { get; set; }

        /// <summary>
        /// The grid has no paging, so both modes take every record of the data source.
        /// </summary>
        public DataExportMode DataExportMode { get; set; }

        public FileFormat Format { get; set; }

        public PageOrientation TargetPaperOrientation { get; set; }

        public PageSize TargetPaperSize { get; set; }

        /// <summary>The margins around the exported table.</summary>
        public PageMargins Margins { get; set; }

        /// <summary>
        /// Appends the grid as a table to the section, or to a new section of the paper size and
        /// orientation when none is given.
        /// </summary>
        public void Export(WebHierarchicalDataGrid grid, Report report, ISection section)
        {
            if (section == null)
            {
                section = report.AddSection();
                if (TargetPaperSize != null)
                    section.PageSize = TargetPaperSize;
                section.PageOrientation = TargetPaperOrientation;
            }

            ITable table = section.AddTable();
            if (Margins != null)
                table.Margins = Margins;

            ITableRow header = table.AddRow();
            foreach (GridField column in grid.Columns)
                header.AddCell().AddText().AddContent(column.HeaderText);

            foreach (KeyValuePair<object, List<GridRecord>> group in grid.Groups())
            {
                if (grid.GroupedColumn != null)
                    table.AddRow().AddCell().AddText().AddContent(grid.GroupText(group));

                foreach (GridRecord record in group.Value)
                {
                    ITableRow row = table.AddRow();
                    foreach (GridRecordItem item in record.Items)
                    {
                        ITableCell cell = row.AddCell();
                        cell.AddText().AddContent(item.Text);
                        if (GridRecordItemExporting != null)
                            GridRecordItemExporting(this, new DocumentGridRecordItemExportingEventArgs(item, cell));
                    }
                }

                if (grid.GroupedColumn != null)
                    ExportSummaryRow(grid, table, group.Value);
            }
            ExportSummaryRow(grid, table, grid.Records);
        }

        private static void ExportSummaryRow(WebHierarchicalDataGrid grid, ITable table, IList<GridRecord> records)
        {
            if (!grid.ShowsSummaries)
                return;
            ITableRow row = table.AddRow();
            for (int i = 0; i < grid.Columns.Count; i++)
                row.AddCell().AddText().AddContent(grid.Behaviors.SummaryRow.SummaryText(grid.Columns[i], records, i));
        }
    }
}
