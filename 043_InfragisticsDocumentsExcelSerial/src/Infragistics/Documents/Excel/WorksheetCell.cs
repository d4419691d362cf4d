namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// The contents and format of a cell.
    /// </summary>
    public class WorksheetCell
    {
        public object Value { get; set; }

        /// <summary>
        /// The fill; null for no fill.
        /// </summary>
        public CellFill Fill { get; set; }

        /// <summary>
        /// The font colour; null for automatic.
        /// </summary>
        public WorkbookColorInfo FontColorInfo { get; set; }

        internal WorksheetCell Clone()
        {
            return (WorksheetCell)this.MemberwiseClone();
        }
    }
}
