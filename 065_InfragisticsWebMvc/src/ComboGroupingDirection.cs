namespace Infragistics.Web.Mvc
{
    #region ComboGroupingDirection enum
    /// <summary>
    /// Represents the sort direction of combo groups.
    /// </summary>
    public enum ComboGroupingDirection
    {
        /// <summary>
        /// Ascending order.
        /// </summary>
        Asc,

        /// <summary>
        /// Descending order.
        /// </summary>
        Desc
    }
    #endregion // ComboGroupingDirection enum

}
