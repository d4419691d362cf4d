namespace Infragistics.Web.Mvc
{
    #region HeaderDisplayMode

    /// <summary>
    /// Specifies visibility options for the column header area.
    /// </summary>
    public enum HeaderDisplayMode
    {
        /// <summary>
        /// Specifies that column headers should <b>not</b> be shown.
        /// </summary>
        Hide = 0,

        /// <summary>
        /// Specifies that column headers <b>should</b> be shown.
        /// </summary>
        Show = 1
    }

    #endregion // HeaderDisplayMode
}
