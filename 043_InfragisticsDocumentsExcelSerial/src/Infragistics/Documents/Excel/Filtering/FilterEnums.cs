namespace Infragistics.Documents.Excel.Filtering
{
    /// <summary>
    /// How a filter compares cell values with the value given.
    /// </summary>
    public enum ExcelComparisonOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        BeginsWith,
        EndsWith,
        Contains,
        DoesNotContain
    }

    /// <summary>
    /// The length of a relative date range.
    /// </summary>
    public enum RelativeDateRangeDuration
    {
        Day,
        Week,
        Month,
        Quarter,
        Year
    }

    /// <summary>
    /// Which range, relative to the one holding today, a relative date filter keeps.
    /// </summary>
    public enum RelativeDateRangeOffset
    {
        Last,
        This,
        Next
    }

    /// <summary>
    /// The kind of period a date period filter keeps, in any year.
    /// </summary>
    public enum DatePeriodFilterType
    {
        Month,
        Quarter
    }

    public enum AverageFilterType
    {
        Above,
        Below
    }
}
