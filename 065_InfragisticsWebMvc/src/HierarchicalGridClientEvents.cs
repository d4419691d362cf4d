namespace Infragistics.Web.Mvc
{

    #region HierarchicalGridClientEvents
    /// <summary>
    /// Represents HierarchicalGrid client event constants.
    /// </summary>
    public static class HierarchicalGridClientEvents
    {
        /// <summary>
        /// Fires each time before a master (main/parent) HierarchicalGrid's child (detail) Grid will expand.
        /// </summary>
        public const string RowExpanding = "rowExpanding";

        /// <summary>
        /// Fires each time after a master (main/parent) HierarchicalGrid's child (detail) Grid has expanded.
        /// </summary>
        public const string RowExpanded = "rowExpanded";

        /// <summary>
        /// Fires each time before a master (main/parent) HierarchicalGrid will collapse its child (detail) Grid.
        /// </summary>
        public const string RowCollapsing = "rowCollapsing";

        /// <summary>
        /// Fires each time after a master (main/parent) HierarchicalGrid has collapsed its child (detail) Grid.
        /// </summary>
        public const string RowCollapsed = "rowCollapsed";

        /// <summary>
        /// Fires each time before a master (main/parent) HierarchicalGrid Row will populate its child (detail) Grid (when callback mode enabled; bind detail child Grid to external data source).
        /// </summary>
        public const string ChildrenPopulating = "childrenPopulating";

        /// <summary>
        /// Fires each time after a master (main/parent) HierarchicalGrid's child (detail) Grid has been populated (when callback mode enabled; bind detail child Grid to external data source).
        /// </summary>
        public const string ChildrenPopulated = "childrenPopulated";
    }
    #endregion // HierarchicalGridClientEvents

}
