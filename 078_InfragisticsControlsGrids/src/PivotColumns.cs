namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// A column of the rows header area.
    /// </summary>
    public class PivotHeaderColumn
    {
        /// <summary>
        /// The width of the column.
        /// </summary>
        internal double ColumnWidthInternal { get; set; }

        /// <summary>
        /// Whether the width has been set for the column, so its fields are kept to it.
        /// </summary>
        internal bool IsColumnWidthSetFrom { get; set; }
    }

    /// <summary>
    /// A data column of a pivot grid.
    /// </summary>
    public class PivotDataColumn
    {
        private bool _isVisible = true;

        /// <summary>
        /// Creates a column of a layout.
        /// </summary>
        public PivotDataColumn(PivotGridLayout layout)
        {
            this.Layout = layout;
        }

        /// <summary>
        /// The layout holding the column.
        /// </summary>
        public PivotGridLayout Layout { get; private set; }

        /// <summary>
        /// Whether the column is shown; a hidden column is listed in the layout's HiddenColumns.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                if (value)
                {
                    this.Layout.HiddenColumns.Remove(this);
                }
                else
                {
                    this.Layout.HiddenColumns.Add(this);
                }

                this.Layout.Grid.ArrangeLayout();
            }
        }
    }

    /// <summary>
    /// A data row of a pivot grid.
    /// </summary>
    public class PivotDataRow
    {
        private bool _isVisible = true;

        /// <summary>
        /// Creates a row of a layout.
        /// </summary>
        public PivotDataRow(PivotGridLayout layout)
        {
            this.Layout = layout;
        }

        /// <summary>
        /// The layout holding the row.
        /// </summary>
        public PivotGridLayout Layout { get; private set; }

        /// <summary>
        /// Whether the row is shown; a hidden row is listed in the layout's HiddenRows.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                if (value)
                {
                    this.Layout.HiddenRows.Remove(this);
                }
                else
                {
                    this.Layout.HiddenRows.Add(this);
                }

                this.Layout.Grid.ArrangeLayout();
            }
        }
    }
}
