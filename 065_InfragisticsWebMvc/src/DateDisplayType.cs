namespace Infragistics.Web.Mvc
{
    #region DateDisplayType enum
    /// <summary>
    /// Represents how dates are displayed.
    /// </summary>
    public enum DateDisplayType
    {
        /// <summary>
        /// Dates are displayed in local time.
        /// </summary>
        Local,

        /// <summary>
        /// Dates are displayed in UTC.
        /// </summary>
        UTC
    }
    #endregion // DateDisplayType enum

}
