namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies when a column of a collapsible header group is hidden.
    /// </summary>
    public enum CollapsibleGroupHidden
    {
        /// <summary>
        /// The column is never hidden.
        /// </summary>
        Never = 0,

        /// <summary>
        /// The column is always hidden.
        /// </summary>
        Always = 1,

        /// <summary>
        /// The column is hidden when the parent group is collapsed.
        /// </summary>
        ParentCollapsed = 2,

        /// <summary>
        /// The column is hidden when the parent group is expanded.
        /// </summary>
        ParentExpanded = 3
    }
}
