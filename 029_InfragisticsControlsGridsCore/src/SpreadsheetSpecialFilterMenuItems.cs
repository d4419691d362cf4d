namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The filter menu items that are not a plain comparison or date range.
    /// </summary>
    public enum SpreadsheetSpecialFilterMenuItems
    {
        Custom,
        Before,
        After,
        Between,
        Top10,
        AboveAverage,
        BelowAverage,
        YearToDate
    }
}
