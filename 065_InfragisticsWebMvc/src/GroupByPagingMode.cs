namespace Infragistics.Web.Mvc
{
    #region GroupByPagingMode

    /// <summary>
    /// Represents the mode of calculating paging in a grid that has grouping and paging enabled.
    /// </summary>
    public enum GroupByPagingMode
    {
        /// <summary>
        /// Specifies grouping rows are included in paging calculations.
        /// </summary>
        AllRecords = 0,

        /// <summary>
        /// Specifies grouping rows are excluded from paging calculations.
        /// </summary>
        DataRecordsOnly = 1
    }

    #endregion // GroupByPagingMode
}
