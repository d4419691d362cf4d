namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The parts of a spreadsheet a context menu can be opened over.
    /// </summary>
    public enum SpreadsheetContextMenuArea
    {
        Cell,
        TableCell,
        Column,
        Row,
        SelectAllButton,
        Tab,
        FormulaBarEditor,
        InPlaceEditor
    }
}
