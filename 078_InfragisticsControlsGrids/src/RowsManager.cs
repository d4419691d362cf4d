namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Keeps the rows of a pivot grid.
    /// </summary>
    public class RowsManager
    {
        /// <summary>
        /// Creates the rows manager of a grid.
        /// </summary>
        public RowsManager(XamPivotGrid grid)
        {
            this.Grid = grid;
        }

        /// <summary>
        /// The grid whose rows are kept.
        /// </summary>
        public XamPivotGrid Grid { get; private set; }
    }
}
