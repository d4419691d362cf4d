namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the state of a dialog window.
    /// </summary>
    public enum DialogState
    {
        /// <summary>
        /// The dialog is closed.
        /// </summary>
        Closed,

        /// <summary>
        /// The dialog is opened.
        /// </summary>
        Opened,

        /// <summary>
        /// The dialog is minimized.
        /// </summary>
        Minimized,

        /// <summary>
        /// The dialog is maximized.
        /// </summary>
        Maximized
    }
}
