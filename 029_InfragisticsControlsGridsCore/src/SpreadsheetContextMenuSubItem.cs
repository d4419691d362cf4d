namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The submenus of the spreadsheet's context and filter menus.
    /// </summary>
    public enum SpreadsheetContextMenuSubItem
    {
        InsertCells,
        DeleteCells,
        Select,
        Sort,
        Filter,
        Table,
        NumberFilters,
        TextFilters,
        DateFilters,
        AllDatesInPeriod,
        SortByColor,
        SortByCellColor,
        SortByFontColor,
        SortByIcon,
        FilterByColor,
        FilterByCellColor,
        FilterByFontColor,
        FilterByIcon
    }
}
