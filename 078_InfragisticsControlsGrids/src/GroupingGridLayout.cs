using System.Windows;
using Infragistics.Controls.Grids.Primitives;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Layout of the grouping pivot grid, which also knows the rows area panel and the separator
    /// shown left of the rows header.
    /// </summary>
    public class GroupingGridLayout : PivotGridLayout
    {
        /// <summary>
        /// Creates a layout for a grid.
        /// </summary>
        public GroupingGridLayout(XamPivotGrid grid)
            : base(grid)
        {
        }

        /// <summary>
        /// The panel of the template's rows area; null when the template has none.
        /// </summary>
        public PivotRowDataAreaPanel PivotRowsAreaPanel { get; set; }

        /// <summary>
        /// The separator left of the rows header; null when the template has none.
        /// </summary>
        public UIElement FirstColumnSeparator { get; set; }
    }
}
