namespace Infragistics.Web.Mvc
{

    #region GridResizingClientEvents
    /// <summary>
    /// Represents GridResizing client event constants.
    /// </summary>
    public static class GridResizingClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time before a column drag/resize has finished (when a docker mouse-up event has been catched).
        /// </summary>
        public const string ColumnResizing = "columnResizing";

        /// <summary>
        /// Fires each time after a column drag/resize has finished (when a docker mouse-up event has been catched).
        /// </summary>
        public const string ColumnResized = "columnResized";
        #endregion // public fields
    }
    #endregion // GridResizingClientEvents

}
