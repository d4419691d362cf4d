using System.Collections.Generic;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A table on a worksheet: a region whose first row holds the column headers.
    /// </summary>
    public class WorksheetTable
    {
        private readonly List<WorksheetTableColumn> _columns = new List<WorksheetTableColumn>();

        internal WorksheetTable(Worksheet worksheet, string name, WorksheetRegion region)
        {
            this.Worksheet = worksheet;
            this.Name = name;
            this.Region = region;

            for (int column = region.FirstColumn; column <= region.LastColumn; column++)
                _columns.Add(new WorksheetTableColumn(this, column - region.FirstColumn));
        }

        public Worksheet Worksheet { get; private set; }

        public string Name { get; private set; }

        public WorksheetRegion Region { get; private set; }

        public List<WorksheetTableColumn> Columns
        {
            get { return _columns; }
        }
    }

    /// <summary>
    /// A column of a table.
    /// </summary>
    public class WorksheetTableColumn
    {
        internal WorksheetTableColumn(WorksheetTable table, int index)
        {
            this.Table = table;
            this.Index = index;
        }

        public WorksheetTable Table { get; private set; }

        /// <summary>
        /// The index of the column within its table.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// The header text of the column.
        /// </summary>
        public string Name
        {
            get
            {
                object header = this.Table.Worksheet.GetCellValue(this.Table.Region.FirstRow, this.Table.Region.FirstColumn + this.Index);
                return header == null ? string.Empty : header.ToString();
            }
        }
    }
}
