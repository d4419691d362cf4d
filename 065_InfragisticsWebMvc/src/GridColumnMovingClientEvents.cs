namespace Infragistics.Web.Mvc
{

    #region GridColumnMovingClientEvents implementation
    /// <summary>
    /// Represents GridColumnMoving client event constants.
    /// </summary>
    public static class GridColumnMovingClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires when column drag/move has started (before or when a column has already started dragging on page).
        /// </summary>
        public const string ColumnDragStart = "columnDragStart";

        /// <summary>
        /// Fires when column drag/move has ended -- no matter by ESCAPE, by dropping on valid position or the event being canceled on each run.
        /// </summary>
        public const string ColumnDragEnd = "columnDragEnd";

        /// <summary>
        /// Fires when and each time drag/move is canceled (ex. a ColumnMoving event is going to be thrown with a cancel return). No other events will follow regarding the column when this invoked, except for the last.
        /// </summary>
        public const string ColumnDragCanceled = "columnDragCanceled";

        /// <summary>
        /// Fires each time before a column has been moved (ex. if the last valid position mouseup event has been firen).
        /// </summary>
        public const string ColumnMoving = "columnMoving";

        /// <summary>
        /// Fires each time after a column has been moved (ex. if the last valid position mouse event has been firen).
        /// </summary>
        public const string ColumnMoved = "columnMoved";

        // moving dialog

        /// <summary>
        /// Fires each time before the moving dialog is being opened.
        /// </summary>
        public const string MovingDialogOpening = "movingDialogOpening";

        /// <summary>
        /// Fires each time after the moving dialog has been opened.
        /// </summary>
        public const string MovingDialogOpened = "movingDialogOpened";

        /// <summary>
        /// Fires each time the moving dialog is being dragged.
        /// </summary>
        public const string MovingDialogDragged = "movingDialogDragged";

        /// <summary>
        /// Fires each time before the moving dialog is being closed.
        /// </summary>
        public const string MovingDialogClosing = "movingDialogClosing";

        /// <summary>
        /// Fires each time after the moving dialog has been closed.
        /// </summary>
        public const string MovingDialogClosed = "movingDialogClosed";

        /// <summary>
        /// Fires each time the moving dialogs contents will be rendered (ex. each drag/move operation is starting).
        /// </summary>
        public const string MovingDialogContentsRendering = "movingDialogContentsRendering";

        /// <summary>
        /// Fires each time the dialogs has been rendered (ex. each drag/move operation has finished).
        /// </summary>
        public const string MovingDialogContentsRendered = "movingDialogContentsRendered";

        /// <summary>
        /// Fires each time a movingDialog's move up button has been pressed.
        /// </summary>
        public const string MovingDialogMoveUpButtonPressed = "movingDialogMoveUpButtonPressed";

        /// <summary>
        /// Fires each time a movingDialog's move down button has been pressed.
        /// </summary>
        public const string MovingDialogMoveDownButtonPressed = "movingDialogMoveDownButtonPressed";


        // drag/move column by moving dialog

        /// <summary>
        /// Fires each time before a column has been moved by using the movingDialog drag tile.
        /// </summary>
        public const string MovingDialogDragColumnMoving = "movingDialogDragColumnMoving";

        /// <summary>
        /// Fires each time after a column has been moved by using the movingDialog drag tile.
        /// </summary>
        public const string MovingDialogDragColumnMoved = "movingDialogDragColumnMoved";
        #endregion // public fields
    }
    #endregion // GridColumnMovingClientEvents

}
