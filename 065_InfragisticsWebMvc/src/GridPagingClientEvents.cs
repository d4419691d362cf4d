namespace Infragistics.Web.Mvc
{

    #region GridPagingClientEvents
    /// <summary>
    /// Represents GridPaging client event constants.
    /// </summary>
    public static class GridPagingClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time the grid pageIndex will change (ex. the page numbers in the bottom, or when pageIndex low-level values has been changed).
        /// </summary>
        public const string PageIndexChanging = "pageIndexChanging";

        /// <summary>
        /// Fires each time the grid pageIndex value has actually changed.
        /// </summary>
        public const string PageIndexChanged = "pageIndexChanged";

        /// <summary>
        /// Fires each time the grid page size will change (ex. the user has selected another page size in the "show x rows" dropbox).
        /// </summary>
        public const string PageSizeChanging = "pageSizeChanging";

        /// <summary>
        /// Fires each time the grid page size has actually changed (ex. low-level events have happened).
        /// </summary>
        public const string PageSizeChanged = "pageSizeChanged";

        /// <summary>
        /// Fires each time the pager contents will be rendered (always refreshed, not only when needed).
        /// </summary>
        public const string PagerRendering = "pagerRendering";

        /// <summary>
        /// Fires each time the pager contents have rendered (always refreshed, not only when needed).
        /// </summary>
        public const string PagerRendered = "pagerRendered";
        #endregion // public fields
    }
    #endregion // GridPagingClientEvents

}
