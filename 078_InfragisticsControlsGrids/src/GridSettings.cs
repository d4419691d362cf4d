namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Settings of the hidden columns and rows of a pivot grid.
    /// </summary>
    public class HiddenAxisSettings
    {
        /// <summary>
        /// Creates the settings, both choosers allowed.
        /// </summary>
        public HiddenAxisSettings()
        {
            this.AllowColumnChooser = true;
            this.AllowRowChooser = true;
        }

        /// <summary>
        /// Whether the chooser of hidden columns is shown.
        /// </summary>
        public bool AllowColumnChooser { get; set; }

        /// <summary>
        /// Whether the chooser of hidden rows is shown.
        /// </summary>
        public bool AllowRowChooser { get; set; }
    }

    /// <summary>
    /// Column group-by settings of the grouping pivot grid.
    /// </summary>
    public class ColumnGroupBySettings
    {
        /// <summary>
        /// The grid the settings belong to.
        /// </summary>
        public XamPivotGridGrouping Grid { get; set; }
    }

    /// <summary>
    /// Row group-by settings of the grouping pivot grid.
    /// </summary>
    public class RowGroupBySettings
    {
        /// <summary>
        /// The grid the settings belong to.
        /// </summary>
        public XamPivotGridGrouping Grid { get; set; }
    }
}
