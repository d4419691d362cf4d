namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// The parts of a pivot control an item can be dropped on.
    /// </summary>
    public enum PivotPartType
    {
        /// <summary>
        /// The rows area.
        /// </summary>
        Rows,

        /// <summary>
        /// The columns area.
        /// </summary>
        Columns,

        /// <summary>
        /// The filters area.
        /// </summary>
        Filters,

        /// <summary>
        /// The control outside its areas; an item dropped here is taken out of the areas.
        /// </summary>
        Layout
    }
}
