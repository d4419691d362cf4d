namespace Infragistics.Web.Mvc
{
    #region EditorDropDownOrientation enum
    /// <summary>
    /// Represents where the editor drop down opens.
    /// </summary>
    public enum EditorDropDownOrientation
    {
        /// <summary>
        /// The orientation is determined automatically.
        /// </summary>
        Auto,

        /// <summary>
        /// The drop down opens above the editor.
        /// </summary>
        Top,

        /// <summary>
        /// The drop down opens below the editor.
        /// </summary>
        Bottom
    }
    #endregion // EditorDropDownOrientation enum

}
