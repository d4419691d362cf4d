namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the position of the the items when the items are consolidated with same X and Y values.
    /// </summary>
    public enum ConsolidatedItemsPosition
    {
        /// <summary>
        /// Display the minimum of the the items.
        /// </summary>
        Minimum,

        /// <summary>
        /// Display the maximum of the items.
        /// </summary>
        Maximum,

        /// <summary>
        /// Display the median of the items.
        /// </summary>
        Median,

        /// <summary>
        /// Display with relative minimum of the consolidated items.
        /// </summary>
        RelativeMinimum,

        /// <summary>
        /// Display with relative maximum of the consolidated items.
        /// </summary>
        RelativeMaximum
    }
}
