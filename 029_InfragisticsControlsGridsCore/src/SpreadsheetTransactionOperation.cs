namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The kinds of undoable changes of a spreadsheet.
    /// </summary>
    public enum SpreadsheetTransactionOperation
    {
        ApplyFilter,
        ApplySort
    }
}
