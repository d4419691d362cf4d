namespace Infragistics.Web.Mvc
{
    #region GridAutoFormat

    /// <summary>
    /// Specifies which column values are formatted automatically.
    /// </summary>
    public enum GridAutoFormat
    {
        /// <summary>
        /// Date values are formatted.
        /// </summary>
        Date = 0,

        /// <summary>
        /// Number values are formatted.
        /// </summary>
        Number = 1,

        /// <summary>
        /// Date and number values are formatted.
        /// </summary>
        DateAndNumber = 2,

        /// <summary>
        /// No values are formatted.
        /// </summary>
        None = 3
    }

    #endregion // GridAutoFormat
}
