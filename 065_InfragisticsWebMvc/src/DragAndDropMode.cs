namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the drag and drop modes.
    /// </summary>
    public enum DragAndDropMode
    {
        /// <summary>
        /// Specifies the default drag and drop behavior.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Specifies that dragged items are copied.
        /// </summary>
        Copy = 1,

        /// <summary>
        /// Specifies that dragged items are moved.
        /// </summary>
        Move = 2
    }
}
