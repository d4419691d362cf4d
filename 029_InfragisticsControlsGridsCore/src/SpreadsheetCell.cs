using System.Text;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// A cell of the active worksheet of a spreadsheet, by zero-based row and column.
    /// </summary>
    public class SpreadsheetCell
    {
        public SpreadsheetCell(int row, int column)
        {
            this.Row = row;
            this.Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        /// <summary>
        /// The cell's A1 reference, for example "B3" for row 2, column 1.
        /// </summary>
        public override string ToString()
        {
            StringBuilder columnName = new StringBuilder();
            for (int column = this.Column + 1; column > 0; column = (column - 1) / 26)
                columnName.Insert(0, (char)('A' + (column - 1) % 26));

            return columnName.ToString() + (this.Row + 1);
        }
    }
}
