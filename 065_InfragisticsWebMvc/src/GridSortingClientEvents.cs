namespace Infragistics.Web.Mvc
{

    #region GridSortingClientEvents
    /// <summary>
    /// Represents GridSorting client event constants.
    /// </summary>
    public static class GridSortingClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires each time a column is about to be sorted through the sorting toggle property (ex. the link that toggles sorting by clicking on that link). This event is supported only by Asc/Desc cycle sort traveling.
        /// </summary>
        public const string ColumnSorting = "columnSorting";

        /// <summary>
        /// Fires each time a column has been sorted (through the sorting toggle property) - ex. the link that toggles sorting by clicking on that link. This event is supported only by Asc/Desc cycle sort traveling.
        /// </summary>
        public const string ColumnSorted = "columnSorted";

        // modal dialog		

        /// <summary>
        /// Fires each time a modal dialog will appear (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogOpening = "modalDialogOpening";

        /// <summary>
        /// Fires each time a modal dialog has been opened (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogOpened = "modalDialogOpened";

        /// <summary>
        /// Fires each time a modal dialog is moved (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogMoving = "modalDialogMoving";

        /// <summary>
        /// Fires each time a modal dialog will close (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogClosing = "modalDialogClosing";

        /// <summary>
        /// Fires each time a modal dialog has been closed (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogClosed = "modalDialogClosed";

        /// <summary>
        /// Fires each time the modal dialog contents are about to be rendered (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogContentsRendering = "modalDialogContentsRendering";

        /// <summary>
        /// Fires each time the modal dialog contents have been rendered (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogContentsRendered = "modalDialogContentsRendered";

        /// <summary>
        /// Fires each time the modal dialog sorting buttons get pressed (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogSortingChanged = "modalDialogSortingChanged";

        /// <summary>
        /// Fires each time the modal dialog sorting buttons - Remove sorting button got pressed (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogButtonUnsortClick = "modalDialogButtonUnsortClick";

        /// <summary>
        /// Fires each time a column will be sorted (asc or desc) and the 'sort' button has been clicked (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogSortClick = "modalDialogSortClick";

        /// <summary>
        /// Fires each time the Apply button of the modal dialog was clicked (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogButtonApplyClick = "modalDialogButtonApplyClick";

        /// <summary>
        /// Fires each time the Reset button of the modal dialog was clicked (ex. the complex dialog that appears after a sort link has been pressed, which shows the sorted columns in that grid with options to ascend, descend or restore order).
        /// </summary>
        public const string ModalDialogButtonResetClick = "modalDialogButtonResetClick";
        #endregion // public fields
    }
    #endregion // GridSortingClientEvents

}
