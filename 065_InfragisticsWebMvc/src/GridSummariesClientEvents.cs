namespace Infragistics.Web.Mvc
{

    #region GridSummariesClientEvents
    /// <summary>
    /// Represents GridSummaries client event constants.
    /// </summary>
    public static class GridSummariesClientEvents
    {
        // drop-down

        /// <summary>
        /// Fires each time a drop down window of a column starts to appear.
        /// </summary>
        public const string DropDownOpening = "dropDownOpening";

        /// <summary>
        /// Fires each time a drop down window of a column has appeared.
        /// </summary>
        public const string DropDownOpened = "dropDownOpened";

        /// <summary>
        /// Fires each time a drop down window of a column starts to close.
        /// </summary>
        public const string DropDownClosing = "dropDownClosing";

        /// <summary>
        /// Fires each time a drop down window of a column has closed completely.
        /// </summary>
        public const string DropDownClosed = "dropDownClosed";

        /// <summary>
        /// Fires each time the summaries will recalculate (ex. a new summaries method might've been applied).
        /// </summary>
        public const string SummariesCalculating = "summariesCalculating";

        /// <summary>
        /// Fires each time the summaries have recalculated (ex. a new summaries method might've been applied).
        /// </summary>
        public const string SummariesCalculated = "summariesCalculated";

        /// <summary>
        /// Fires each time the summaries selected method through the dropDown combo has changed.
        /// </summary>
        public const string SummariesMethodSelectionChanged = "summariesMethodSelectionChanged";

        /// <summary>
        /// Fires each time the summaries (total) will toggle (ex. each dropDown 'ok' button click or when showing all records - enabling/disabling summaries (shows 'all' at the end).
        /// </summary>
        public const string SummariesToggling = "summariesToggling";

        /// <summary>
        /// Fires each time the summaries (total) were toggled (ex. each dropDown 'ok' button click or when showing all records - enabling/disabling summaries (shows 'all' at the end).
        /// </summary>
        public const string SummariesToggled = "summariesToggled";

        /// <summary>
        /// Fires each time the 'OK' button of the dropdown has been clicked.
        /// </summary>
        public const string DropDownOKClicked = "dropDownOKClicked";

        /// <summary>
        /// Fires each time the 'cancel' button of the dropdown has been clicked.
        /// </summary>
        public const string DropDownCancelClicked = "dropDownCancelClicked";
    }
    #endregion // GridSummariesClientEvents

}
