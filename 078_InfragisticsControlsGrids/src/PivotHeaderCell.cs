using System.Windows.Controls;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// A header cell of a pivot grid.
    /// </summary>
    public class PivotHeaderCell : ContentControl
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="PivotHeaderCell"/> class.
        /// </summary>
        public PivotHeaderCell()
        {
            this.DefaultStyleKey = typeof(PivotHeaderCell);
        }

        /// <summary>
        /// The grid holding the cell.
        /// </summary>
        public XamPivotGrid Grid { get; set; }

        /// <summary>
        /// What the cell heads: a <see cref="PivotDataColumn"/> or a <see cref="PivotDataRow"/>.
        /// </summary>
        public object Column { get; set; }
    }

    /// <summary>
    /// A row header cell of the grouping pivot grid.
    /// </summary>
    public class PivotRowGroupingHeaderCell : PivotHeaderCell
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="PivotRowGroupingHeaderCell"/> class.
        /// </summary>
        public PivotRowGroupingHeaderCell()
        {
            this.DefaultStyleKey = typeof(PivotRowGroupingHeaderCell);
        }
    }

    /// <summary>
    /// A column header cell of the grouping pivot grid shown in its group-by view.
    /// </summary>
    public class PivotColumnGroupByCell : PivotHeaderCell
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="PivotColumnGroupByCell"/> class.
        /// </summary>
        public PivotColumnGroupByCell()
        {
            this.DefaultStyleKey = typeof(PivotColumnGroupByCell);
        }
    }
}
