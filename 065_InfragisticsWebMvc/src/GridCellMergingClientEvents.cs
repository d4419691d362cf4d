namespace Infragistics.Web.Mvc
{

    #region GridCellMergingClientEvents
    /// <summary>
    /// Represents GridCellMerging client event constants.
    /// </summary>
    public static class GridCellMergingClientEvents
    {
        /// <summary>
        /// The event that fires before cells are about to merge.
        /// Set the (cancelable) args.canceled to true and you can cancel the cell merging right before it's about to happen.
        /// Can be canceled.
        /// </summary>
        public const string CellsMerging = "cellsMerging";

        /// <summary>
        /// The event that fires after cells have been merged.
        /// </summary>
        public const string CellsMerged = "cellsMerged";
    }
    #endregion // GridCellMergingClientEvents

}
