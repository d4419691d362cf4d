namespace Infragistics.Web.Mvc
{

    #region ColumnFixingClientEvents
    /// <summary>
    /// Represents ColumnFixing client event constants.
    /// </summary>
    public static class ColumnFixingClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires before a column is fixed.
        /// </summary>
        public const string ColumnFixing = "columnFixing";

        /// <summary>
        /// Fires after a column has been fixed.
        /// </summary>
        public const string ColumnFixed = "columnFixed";

        /// <summary>
        /// Fires before a column is unfixed.
        /// </summary>
        public const string ColumnUnfixing = "columnUnfixing";

        /// <summary>
        /// Fires after a column has been unfixed.
        /// </summary>
        public const string ColumnUnfixed = "columnUnfixed";

        /// <summary>
        /// Fires when fixing a column is refused.
        /// </summary>
        public const string ColumnFixingRefused = "columnFixingRefused";
        #endregion // public fields
    }
    #endregion // ColumnFixingClientEvents

}
