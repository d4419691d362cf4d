namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies how cells are merged.
    /// </summary>
    public enum CellMergingMergeType
    {
        /// <summary>
        /// Cells are merged visually.
        /// </summary>
        Visual = 0,

        /// <summary>
        /// Cells are merged physically.
        /// </summary>
        Physical = 1
    }
}
