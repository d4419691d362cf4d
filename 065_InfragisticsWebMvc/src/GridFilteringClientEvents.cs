namespace Infragistics.Web.Mvc
{

    #region GridFilteringClientEvents
    /// <summary>
    /// Represents GridFiltering client event constants.
    /// </summary>
    public static class GridFilteringClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time before grid's locally filtering any data.
        /// </summary>
        public const string DataFiltering = "dataFiltering";

        /// <summary>
        /// Fires each time after grid's locally filtering any data.
        /// </summary>
        public const string DataFiltered = "dataFiltered";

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

        // dialog

        /// <summary>
        /// Fires each time a dialog window of a column starts to appear.
        /// </summary>
        public const string FilterDialogOpening = "filterDialogOpening";

        /// <summary>
        /// Fires each time a dialog window of a column has appeared.
        /// </summary>
        public const string FilterDialogOpened = "filterDialogOpened";

        /// <summary>
        /// Fires each time a dialog window of a column starts to be dragged.
        /// </summary>
        public const string FilterDialogMoving = "filterDialogMoving";

        /// <summary>
        /// Fires each time before a dialog's filter inline dialog (new - one of the flexible filters (ex. a new parameter '...and [column] > [value]')) is added.
        /// </summary>
        public const string FilterDialogFilterAdding = "filterDialogFilterAdding";

        /// <summary>
        /// Fires each time a dialog's filter inline dialog (new - one of the flexible filters (ex. a new parameter '...and [column] > [value]')) has been added.
        /// </summary>
        public const string FilterDialogFilterAdded = "filterDialogFilterAdded";

        /// <summary>
        /// Fires each time a dialog window of a column starts to close.
        /// </summary>
        public const string FilterDialogClosing = "filterDialogClosing";

        /// <summary>
        /// Fires each time a dialog window of a column has closed completely.
        /// </summary>
        public const string FilterDialogClosed = "filterDialogClosed";

        /// <summary>
        /// Fires each time a dialog window of a column will render its contents (always refreshes).
        /// </summary>
        public const string FilterDialogContentsRendering = "filterDialogContentsRendering";

        /// <summary>
        /// Fires each time a dialog window of a column has rendered its contents (always refreshes).
        /// </summary>
        public const string FilterDialogContentsRendered = "filterDialogContentsRendered";

        /// <summary>
        /// Fires when you press the filter button in the dialog.
        /// </summary>
        public const string FilterDialogFiltering = "filterDialogFiltering";
        #endregion // public fields

    }
    #endregion // GridFilteringClientEvents

}
