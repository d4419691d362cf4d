namespace Infragistics.Web.Mvc
{
    #region GridEditMode implementation
    /// <summary>
    /// Editing modes.
    /// </summary>
    public enum GridEditMode
    {
        /// <summary>
        /// Specifies no edit mode.
        /// </summary>
        None = 3,

        /// <summary>
        /// Enables row editing.
        /// </summary>
        /// <seealso cref="Infragistics.Web.Mvc.GridUpdatingClientEvents.EditRowStarting"/>
        /// <seealso cref="Infragistics.Web.Mvc.GridUpdatingClientEvents.EditRowStarted"/>
        /// <seealso cref="Infragistics.Web.Mvc.GridUpdatingClientEvents.EditRowEnding"/>
        /// <seealso cref="Infragistics.Web.Mvc.GridUpdatingClientEvents.EditRowEnded"/>
        Row = 0,

        /// <summary>
        /// Enables in-line cell editing.
        /// </summary>
        Cell = 1,

        /// <summary>
        /// Enables editing rows into a modal dialog.
        /// </summary>
        Dialog = 2
    }
    #endregion // GridEditMode implementation
}
