namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the filtering mode.
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// Simple filtering.
        /// </summary>
        Simple = 0,

        /// <summary>
        /// Advanced filtering.
        /// </summary>
        Advanced = 1
    }
}
