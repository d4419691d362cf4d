namespace Infragistics.Web.Mvc
{

    #region GridMultiColumnHeadersClientEvents
    /// <summary>
    /// Represents GridMultiColumnHeaders client event constants.
    /// </summary>
    public static class GridMultiColumnHeadersClientEvents
    {
        #region public fields

        /// <summary>
        /// Fires each time before grid's a header group being collapsed.
        /// </summary>
        public const string GroupCollapsing = "groupCollapsing";

        /// <summary>
        /// Fires each time after grid's a header group has been collapsed.
        /// </summary>
        public const string GroupCollapsed = "groupCollapsed";

        /// <summary>
        /// Fires each time before a header group being expanded.
        /// </summary>
        public const string GroupExpanding = "groupExpanding";

        /// <summary>
        /// Fires each time after grid's a header group has been expanded.
        /// </summary>
        public const string GroupExpanded = "groupExpanded";

        #endregion // public fields
    }
    #endregion // GridMultiColumnHeadersClientEvents

}
