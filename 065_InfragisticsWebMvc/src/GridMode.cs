namespace Infragistics.Web.Mvc
{

    #region GridMode

    /// <summary>
    /// Specifies where the grid is rendered relative to the series.
    /// </summary>
    public enum GridMode
    {
        /// <summary>
        /// Specifies that no grid is rendered.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies that the grid is rendered before the series.
        /// </summary>
        BeforeSeries = 1,
        /// <summary>
        /// Specifies that the grid is rendered behind the series.
        /// </summary>
        BehindSeries = 2,
    }

    #endregion // GridMode
}
