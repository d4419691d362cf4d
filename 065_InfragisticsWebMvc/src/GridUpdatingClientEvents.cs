namespace Infragistics.Web.Mvc
{

    #region GridUpdatingClientEvents
    /// <summary>
    /// Represents GridUpdating client event constants.
    /// </summary>
    public static class GridUpdatingClientEvents
    {
        /// <summary>
        /// Fires each time before editing a grid's row (ex. when setting a row to mode = "edit").
        /// </summary>
        public const string EditRowStarting = "editRowStarting";

        /// <summary>
        /// Fires each time after editing a grid's row (ex. when setting a row to mode = "edit").
        /// </summary>
        public const string EditRowStarted = "editRowStarted";

        /// <summary>
        /// Fires each time before ending editing of a grid's row (ex. when setting a row to mode = "read").
        /// </summary>
        public const string EditRowEnding = "editRowEnding";

        /// <summary>
        /// Fires each time after ending editing of a grid's row (ex. when setting a row to mode = "read").
        /// </summary>
        public const string EditRowEnded = "editRowEnded";

        /// <summary>
        /// Fires each time before entering the edit mode of a grid's cell (ex. when setting a cell to mode = "edit").
        /// </summary>
        public const string EditCellStarting = "editCellStarting";

        /// <summary>
        /// Fires each time after entering the edit mode of a grid's cell (ex. when setting a cell to mode = "edit").
        /// </summary>
        public const string EditCellStarted = "editCellStarted";

        /// <summary>
        /// Fires each time before exiting the edit mode of a grid's cell (ex. when setting a cell to mode = "read").
        /// </summary>
        public const string EditCellEnding = "editCellEnding";

        /// <summary>
        /// Fires each time after exiting the edit mode of a grid's cell (ex. when setting a cell to mode = "read").
        /// </summary>
        public const string EditCellEnded = "editCellEnded";

        /// <summary>
        /// Fires each time before adding a new row to the grid.
        /// </summary>
        public const string RowAdding = "rowAdding";

        /// <summary>
        /// Fires each time after a new row has been added to grid.
        /// </summary>
        public const string RowAdded = "rowAdded";

        /// <summary>
        /// Fires each time before deleting a row from the grid (ex. the user has confirmed the deleteRow dialog).
        /// </summary>
        public const string RowDeleting = "rowDeleting";

        /// <summary>
        /// Fires each time after a row has been deleted from the grid (ex. the user has confirmed the deleteRow dialog).
        /// </summary>
        public const string RowDeleted = "rowDeleted";

        /// <summary>
        /// Fires each time the grid data contains any "dirty" (modified) data.
        /// </summary>
        public const string DataDirty = "dataDirty";

        /// <summary>
        /// Fires when a primary key (identity) value will be inserted when using rowAdding/rowAdded client events.
        /// </summary>
        public const string GeneratePrimaryKeyValue = "generatePrimaryKeyValue";

        /// <summary>
        /// Fires each time before a template host entering row edit mode dialog container appears.
        /// </summary>
        public const string RowEditDialogBeforeOpen = "rowEditDialogBeforeOpen";

        /// <summary>
        /// Fires each time after a template host entering row edit mode dialog container appears.
        /// </summary>
        public const string RowEditDialogAfterOpen = "rowEditDialogAfterOpen";

        /// <summary>
        /// Fires each time before a template host entering row edit mode dialog container starts to close when done editing.
        /// </summary>
        public const string RowEditDialogBeforeClose = "rowEditDialogBeforeClose";

        /// <summary>
        /// Fires each time after a template host entering row edit mode dialog container has closed after editing.
        /// </summary>
        public const string RowEditDialogAfterClose = "rowEditDialogAfterClose";

        /// <summary>
        /// Fires each time the row edit dialog contents have been rendered.
        /// </summary>
        public const string RowEditDialogContentsRendered = "rowEditDialogContentsRendered";
    }
    #endregion // GridUpdatingClientEvents

}
