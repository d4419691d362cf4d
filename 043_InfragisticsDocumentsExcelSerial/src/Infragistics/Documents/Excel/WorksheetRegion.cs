namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A rectangle of cells, from its first to its last row and column (inclusive, zero-based).
    /// </summary>
    public class WorksheetRegion
    {
        public WorksheetRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.FirstRow = firstRow;
            this.FirstColumn = firstColumn;
            this.LastRow = lastRow;
            this.LastColumn = lastColumn;
        }

        public int FirstRow { get; private set; }

        public int FirstColumn { get; private set; }

        public int LastRow { get; private set; }

        public int LastColumn { get; private set; }

        public bool Contains(int row, int column)
        {
            return this.FirstRow <= row && row <= this.LastRow && this.FirstColumn <= column && column <= this.LastColumn;
        }
    }
}
