namespace Infragistics.Web.Mvc
{

    #region GridHidingClientEvents
    /// <summary>
    /// Represents GridHiding client event constants.
    /// </summary>
    public static class GridHidingClientEvents
    {
        /// <summary>
        /// Fires each time before grid's single column hiding.
        /// </summary>
        public const string columnHiding = "columnHiding";

        /// <summary>
        /// Fires each time before multiple columns will hide (ex. when clicking on another page number range).
        /// </summary>
        public const string multiColumnHiding = "multiColumnHiding";

        /// <summary>
        /// Fires each time after a single column has been hidden.
        /// </summary>
        public const string columnHidden = "columnHidden";

        /// <summary>
        /// Fires each time before grid's single column showing.
        /// </summary>
        public const string columnShowing = "columnShowing";

        /// <summary>
        /// Fires each time after grid's single column has shown.
        /// </summary>
        public const string columnShown = "columnShown";

        /// <summary>
        /// Fires each time the column chooser (dialog) appears.
        /// </summary>
        public const string columnChooserOpening = "columnChooserOpening";

        /// <summary>
        /// Fires each time the column chooser (dialog) has finished loading.
        /// </summary>
        public const string columnChooserOpened = "columnChooserOpened";

        /// <summary>
        /// Fires each time the column chooser (dialog) is being moved.
        /// </summary>
        public const string columnChooserMoving = "columnChooserMoving";

        /// <summary>
        /// Fires each time the column chooser (dialog) starts to hide.
        /// </summary>
        public const string columnChooserClosing = "columnChooserClosing";

        /// <summary>
        /// Fires each time the column chooser (dialog) has been hidden.
        /// </summary>
        public const string columnChooserClosed = "columnChooserClosed";

        /// <summary>
        /// Fires each time the column chooser contents are about to be refreshed.
        /// </summary>
        public const string columnChooserContentsRendering = "columnChooserContentsRendering";

        /// <summary>
        /// Fires each time the column chooser contents have been refreshed.
        /// </summary>
        public const string columnChooserContentsRendered = "columnChooserContentsRendered";

        /// <summary>
        /// Fires each time the Apply (accept) button has been clicked.
        /// </summary>
        public const string columnChooserButtonApplyClick = "columnChooserButtonApplyClick";

        /// <summary>
        /// Fires each time the Reset button has been clicked.
        /// </summary>
        public const string columnChooserButtonResetClick = "columnChooserButtonResetClick";
    }
    #endregion // GridHidingClientEvents

}
