namespace Infragistics.Web.Mvc
{
    #region GroupAreaVisibility

    /// <summary>
    /// Specifies where the grouping area above the grouped grid will be shown, or hidden.
    /// </summary>
    public enum GroupAreaVisibility
    {
        /// <summary>
        /// Specifies the grouped area will be shown at the top of the Grid.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Specifies the grouped area will be shown at the bottom of the Grid.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Specifies the grouped area will be hidden.
        /// </summary>
        Hidden = 2
    }

    #endregion // GroupAreaVisibility
}
