namespace Infragistics.Web.Mvc
{
    #region GroupSummariesPositionMode

    /// <summary>
    /// Specifies that the group summaries will be shown at the top, bottom or <b>both</b> sides of the data area.
    /// </summary>
    public enum GroupSummariesPositionMode
    {
        /// <summary>
        /// Specifies that the group summaries will be shown at the top of the data within a collapsable group area.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Specifies that the group summaries will be shown at the bottom of the data within a collapsable group area.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Specifies that the group summaries will be shown at <b>both</b> the top and bottom of the data within a collapsable group area.
        /// </summary>
        Both = 2
    }

    #endregion // GroupSummariesPositionMode
}
