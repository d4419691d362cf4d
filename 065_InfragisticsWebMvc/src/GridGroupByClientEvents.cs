namespace Infragistics.Web.Mvc
{

    #region GridGroupByClientEvents
    /// <summary>
    /// Represents GridGroupBy client event constants.
    /// </summary>
    public static class GridGroupByClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires before grouped columns collection is being modified.
        /// </summary>
        public const string GroupedColumnsChanging = "groupedColumnsChanging";

        /// <summary>
        /// Fires after grouped columns collection has been modified.
        /// </summary>
        public const string GroupedColumnsChanged = "groupedColumnsChanged";

        // modal dialog

        /// <summary>
        /// Fires each time the modal dialog is being dragged.
        /// </summary>
        public const string ModalDialogMoving = "modalDialogMoving";

        /// <summary>
        /// Fires each time before the modal dialog is being closed.
        /// </summary>
        public const string ModalDialogClosing = "modalDialogClosing";

        /// <summary>
        /// Fires each time after the modal dialog has been closed.
        /// </summary>
        public const string ModalDialogClosed = "modalDialogClosed";

        /// <summary>
        /// Fires each time before the modal dialog is being opened.
        /// </summary>
        public const string ModalDialogOpening = "modalDialogOpening";

        /// <summary>
        /// Fires each time after the modal dialog has been opened.
        /// </summary>
        public const string ModalDialogOpened = "modalDialogOpened";

        /// <summary>
        /// Fires each time the modal dialogs contents will be rendered (ex. each drag/move operation is starting).
        /// </summary>
        public const string ModalDialogContentsRendering = "modalDialogContentsRendering";

        /// <summary>
        /// Fires each time the dialogs has been rendered (ex. each drag/move operation has finished).
        /// </summary>
        public const string ModalDialogContentsRendered = "modalDialogContentsRendered";

        /// <summary>
        /// Fires each time the "apply" button in the modal dialog was clicked.
        /// </summary>
        public const string ModalDialogButtonApplyClick = "modalDialogButtonApplyClick";

        /// <summary>
        /// Fires each time the "reset" button in the modal dialog was clicked.
        /// </summary>
        public const string ModalDialogButtonResetClick = "modalDialogButtonResetClick";

        /// <summary>
        /// Fires each time before an column has been grouped using the modal dialog's tile.
        /// </summary>
        public const string ModalDialogGroupingColumn = "modalDialogGroupingColumn";

        /// <summary>
        /// Fires each time after an column has been grouped using the modal dialog's tile.
        /// </summary>
        public const string ModalDialogGroupColumn = "modalDialogGroupColumn";

        /// <summary>
        /// Fires each time before an column has been ungrouped using the modal dialog's tile.
        /// </summary>
        public const string ModalDialogUngroupingColumn = "modalDialogUngroupingColumn";

        /// <summary>
        /// Fires each time after an column has been ungrouped using the modal dialog's tile.
        /// </summary>
        public const string ModalDialogUngroupColumn = "modalDialogUngroupColumn";

        /// <summary>
        /// Fires each time an column has been sorted using the modal dialog's tile and using cycle mode sort method.
        /// </summary>
        public const string ModalDialogSortGroupedColumn = "modalDialogSortGroupedColumn";
        #endregion // public fields
    }
    #endregion // GridGroupByClientEvents

}
