namespace Infragistics.Web.Mvc.Mobile
{
    #region using
    #endregion // using

	/// <summary>
	/// Represents the heading mode of a particular element in the markup (such as a group level header, or a multi-header)
	/// </summary>
    public enum HeadingMode
    {
        /// <summary>
        /// H1 to H6 take the implicit values 1 to 6, matching heading levels.
        /// </summary>
        None = 0,
        H1,
        H2,
        H3,
        H4,
        H5,
        H6
    }
}
