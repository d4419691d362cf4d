namespace Infragistics.Web.Mvc
{
    #region ComboFilteringType enum
    /// <summary>
    /// Represents where combo filtering is performed.
    /// </summary>
    public enum ComboFilteringType
    {
        /// <summary>
        /// Filtering is performed on the client.
        /// </summary>
        Local,

        /// <summary>
        /// Filtering is performed on the server.
        /// </summary>
        Remote,

        /// <summary>
        /// Filtering is disabled.
        /// </summary>
        None
    }
    #endregion // ComboFilteringType enum

}
