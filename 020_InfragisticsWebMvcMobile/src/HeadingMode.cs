namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Defines possible heading styles of the list item.
    /// </summary>
    public enum HeadingMode
    {
        /// <summary>
        /// No heading styling is applied
        /// </summary>
        None = 0,

        /// <summary>
        /// Heading format is equivalent to H1 header level
        /// </summary>
        H1 = 1,

        /// <summary>
        /// Heading format is equivalent to H2 header level
        /// </summary>
        H2 = 2,

        /// <summary>
        /// Heading format is equivalent to H3 header level
        /// </summary>
        H3 = 3,

        /// <summary>
        /// Heading format is equivalent to H4 header level
        /// </summary>
        H4 = 4,

        /// <summary>
        /// Heading format is equivalent to H5 header level
        /// </summary>
        H5 = 5,

        /// <summary>
        /// Heading format is equivalent to H6 header level
        /// </summary>
        H6 = 6
    }
}
