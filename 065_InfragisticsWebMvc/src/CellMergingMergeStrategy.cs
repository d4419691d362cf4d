namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies which cells are merged.
    /// </summary>
    public enum CellMergingMergeStrategy
    {
        /// <summary>
        /// Cells with duplicate values are merged.
        /// </summary>
        Duplicate = 0,

        /// <summary>
        /// Cells with null values are merged.
        /// </summary>
        Null = 1
    }
}
