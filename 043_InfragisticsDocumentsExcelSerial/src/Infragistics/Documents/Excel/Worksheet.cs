using System.Collections.Generic;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A worksheet: its cells by row and column (both zero-based), its hidden rows, its tables,
    /// and the region its worksheet-level filter covers.
    /// </summary>
    public class Worksheet
    {
        private readonly Dictionary<long, WorksheetCell> _cells = new Dictionary<long, WorksheetCell>();
        private readonly HashSet<int> _hiddenRows = new HashSet<int>();
        private readonly List<WorksheetTable> _tables = new List<WorksheetTable>();

        internal Worksheet(Workbook workbook, string name)
        {
            this.Workbook = workbook;
            this.Name = name;
        }

        public Workbook Workbook { get; private set; }

        public string Name { get; set; }

        public List<WorksheetTable> Tables
        {
            get { return _tables; }
        }

        /// <summary>
        /// The region of the worksheet-level filter, its first row the header; null without one.
        /// </summary>
        public WorksheetRegion FilterRegion { get; set; }

        /// <summary>
        /// Gets the cell, creating it when it has no contents yet.
        /// </summary>
        public WorksheetCell GetCell(int row, int column)
        {
            WorksheetCell cell;
            if (_cells.TryGetValue(Key(row, column), out cell) == false)
            {
                cell = new WorksheetCell();
                _cells.Add(Key(row, column), cell);
            }

            return cell;
        }

        /// <summary>
        /// The cell, or null when it has no contents.
        /// </summary>
        public WorksheetCell FindCell(int row, int column)
        {
            WorksheetCell cell;
            _cells.TryGetValue(Key(row, column), out cell);
            return cell;
        }

        public object GetCellValue(int row, int column)
        {
            WorksheetCell cell = this.FindCell(row, column);
            return cell == null ? null : cell.Value;
        }

        public void SetCellValue(int row, int column, object value)
        {
            this.GetCell(row, column).Value = value;
        }

        /// <summary>
        /// Puts the cell in the place, or empties the place for null.
        /// </summary>
        public void SetCell(int row, int column, WorksheetCell cell)
        {
            if (cell == null)
                _cells.Remove(Key(row, column));
            else
                _cells[Key(row, column)] = cell;
        }

        public bool IsRowHidden(int row)
        {
            return _hiddenRows.Contains(row);
        }

        public void SetRowHidden(int row, bool hidden)
        {
            if (hidden)
                _hiddenRows.Add(row);
            else
                _hiddenRows.Remove(row);
        }

        public WorksheetTable AddTable(string name, WorksheetRegion region)
        {
            WorksheetTable table = new WorksheetTable(this, name, region);
            _tables.Add(table);
            return table;
        }

        /// <summary>
        /// The smallest region holding every cell with contents, or null for an empty worksheet.
        /// </summary>
        public WorksheetRegion GetUsedRange()
        {
            if (_cells.Count == 0)
                return null;

            int firstRow = int.MaxValue, firstColumn = int.MaxValue, lastRow = -1, lastColumn = -1;
            foreach (long key in _cells.Keys)
            {
                int row = (int)(key >> 32);
                int column = (int)(key & 0xFFFFFFFF);
                firstRow = System.Math.Min(firstRow, row);
                lastRow = System.Math.Max(lastRow, row);
                firstColumn = System.Math.Min(firstColumn, column);
                lastColumn = System.Math.Max(lastColumn, column);
            }

            return new WorksheetRegion(firstRow, firstColumn, lastRow, lastColumn);
        }

        /// <summary>
        /// A copy of the cells and hidden rows, which Restore puts back.
        /// </summary>
        internal object Snapshot()
        {
            Dictionary<long, WorksheetCell> cells = new Dictionary<long, WorksheetCell>();
            foreach (KeyValuePair<long, WorksheetCell> pair in _cells)
                cells.Add(pair.Key, pair.Value.Clone());

            return new object[] { cells, new HashSet<int>(_hiddenRows) };
        }

        internal void Restore(object snapshot)
        {
            object[] parts = (object[])snapshot;
            _cells.Clear();
            foreach (KeyValuePair<long, WorksheetCell> pair in (Dictionary<long, WorksheetCell>)parts[0])
                _cells.Add(pair.Key, pair.Value);

            _hiddenRows.Clear();
            _hiddenRows.UnionWith((HashSet<int>)parts[1]);
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 32) | (uint)column;
        }
    }
}
