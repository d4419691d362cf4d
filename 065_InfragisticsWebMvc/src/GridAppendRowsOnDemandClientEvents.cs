namespace Infragistics.Web.Mvc
{

    #region GridAppendRowsOnDemandClientEvents
    /// <summary>
    /// Represents GridAppendRowsOnDemand client event constants.
    /// </summary>
    public static class GridAppendRowsOnDemandClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time before a new rows data is requested from server.
        /// </summary>
        public const string RowsRequesting = "rowsRequesting";

        /// <summary>
        /// Fires each time after a new rows data has been served from server.
        /// </summary>
        public const string RowsRequested = "rowsRequested";
        #endregion // public fields
    }
    #endregion // GridAppendRowsOnDemandClientEvents

}
