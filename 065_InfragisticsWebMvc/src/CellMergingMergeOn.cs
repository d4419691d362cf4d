namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies when cells are merged.
    /// </summary>
    public enum CellMergingMergeOn
    {
        /// <summary>
        /// Cells are merged on sorting.
        /// </summary>
        Sorting = 0,

        /// <summary>
        /// Cells are always merged.
        /// </summary>
        Always = 1,

        /// <summary>
        /// Cells are never merged.
        /// </summary>
        Never = 2
    }
}
