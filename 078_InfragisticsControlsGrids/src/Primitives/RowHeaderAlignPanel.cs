/*
 * Lines up the row-field header items of a group-by drop area with the row-header columns of the
 * pivot layout. MeasureOverride measures each item and widens the layout's row-panel column it
 * maps to until the item fits. ArrangeOverride then rebuilds ColumnOffset from those widths and
 * places each item at its column's start. Both passes share GridLayout, which
 * RowGroupsFieldDropAreaControl assigns during its own measure. Both position only fields that are
 * in Rows but not in RowsGroups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Olap;
using Infragistics.Olap.Data;
using Infragistics.Controls.Grids.Grouping;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// This class defines a panel that arranges RowHeaderFields considering the pivot layout.
    /// </summary>
    public class RowHeaderAlignPanel : Panel
    {
        internal PivotGridLayout GridLayout
        {
            get;
            set;
        }

        /// <summary>
        /// This getter dereferences GridLayout, so callers check GridLayout for null before reading
        /// it.
        /// </summary>
        internal GroupingFlatDataSource.DataSourceState DataSourceState
        {
            get { return (GroupingFlatDataSource.DataSourceState)this.GridLayout.Grid.DataSourceState; }
        }
        internal Dictionary<int, double> ColumnOffset = new Dictionary<int, double>();

        /// <summary>
        /// Accumulates column widths into start offsets. At the column whose index equals depth, it
        /// pulls the running offset back by prev.Width plus the left margin. Example: widths 100,
        /// 80 and 60, depth 1, Margin.Left 5 and prev still zero give offsets 0, 95 and 175.
        /// </summary>
        private void CreateColumnOffset()
        {
            this.ColumnOffset.Clear();
            var last = 0.0;
            var i = 0;
            var prev = new Size(0, 0);
            // depth is -1 when MaxDepthAxis is empty, so no column is shifted. With row groups and
            // at least two entries it moves to the second entry.
            int depth = this.GridLayout.Result.RowAxis.MaxDepthAxis.Length > 0 ? this.GridLayout.Result.RowAxis.MaxDepthAxis[0] : -1;

            if (this.GridLayout.Grid.DataSourceState != null &&
                this.DataSourceState.RowsGroups.Count > 0 &&
                this.GridLayout.Result.RowAxis.MaxDepthAxis.Length > 1)
            {
                depth = this.GridLayout.Result.RowAxis.MaxDepthAxis[1];
            }

            foreach (PivotHeaderColumn column in this.GridLayout.PrivateColumnsForRowPanel)
            {
                if (i == depth)
                {
                    last -= prev.Width + this.Margin.Left;
                }
                this.ColumnOffset[i] = last;
                last += column.ColumnWidthInternal;
                i++;
            }
        }

        /// <summary>
        /// Arranges RowHeaderFields considering the pivot layout.
        /// </summary>
        /// <param name="finalSize">Final size.</param>
        /// <returns></returns>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // The Children.Count check keeps the later MaxDepthAxis[cIndex - 1] lookup within
            // range. When any check fails, the children are left unarranged.
            if (this.GridLayout == null || this.GridLayout.Result == null || this.Children.Count > this.GridLayout.Result.RowAxis.MaxDepthAxis.Length || this.DataSourceState == null)
            {
                return finalSize;
            }
            this.CreateColumnOffset();
            var offset = 0.0;
            var cIndex = 0;
            if (this.GridLayout.Grid.DataSourceState != null && this.DataSourceState.RowsGroups.Count > 0)
            {
                cIndex = 1;
            }

            // Fields also listed in RowsGroups are excluded, so their containers are neither
            // placed nor counted in cIndex.
            var items = this.DataSourceState.Rows.Except(this.DataSourceState.RowsGroups).ToList();
            var itemsOwner = ItemsControl.GetItemsOwner(this);

            foreach (UIElement item in this.Children)
            {
                var data = itemsOwner.ItemContainerGenerator.ItemFromContainer(item) as IAreaItemViewModel;
                if (data != null && items.Contains(data))
                {
                    // Example: with MaxDepthAxis [2, 5] and no row groups, the first item goes to
                    // column 0 and the second to column 2. With row groups, the first item goes to
                    // column 2.
                    int index = cIndex == 0 ? 0 : this.GridLayout.Result.RowAxis.MaxDepthAxis[cIndex - 1];
                    double width = item.DesiredSize.Width;

                    offset = this.ColumnOffset[index];

                    var rect = new Rect(offset, 0, width, finalSize.Height);
                    offset += width;
                    item.Arrange(rect);

                    cIndex++;
                }
            }

            return finalSize;
        }

        /// <summary>
        /// Returns the desired size for the control.
        /// </summary>
        /// <param name="availableSize">Desired size.</param>
        /// <returns></returns>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            if (this.GridLayout == null || this.GridLayout.Result == null || this.Children.Count > this.GridLayout.Result.RowAxis.MaxDepthAxis.Length || this.DataSourceState == null)
            {
                return base.MeasureOverride(availableSize);
            }

            var max = new Size(0, 0);
            var cIndex = 0;
            var height = 0.0;
            var width = 0.0;

            int depth = 0;
            if (this.GridLayout.Grid.DataSourceState != null &&
                this.DataSourceState.RowsGroups.Count > 0 &&
                this.GridLayout.Result.RowAxis.MaxDepthAxis.Length > 0)
            {
                // depth marks the column whose measured width gets the left margin added. It stays
                // 0 without row groups.
                depth = this.GridLayout.Result.RowAxis.MaxDepthAxis[0];
                cIndex = 1;
            }

            var items = this.DataSourceState.Rows.Except(this.DataSourceState.RowsGroups).ToList();
            var itemsOwner = ItemsControl.GetItemsOwner(this);

            foreach (UIElement item in this.Children)
            {
                var data = itemsOwner.ItemContainerGenerator.ItemFromContainer(item) as IAreaItemViewModel;
                if (data != null && items.Contains(data))
                {
                    int index = cIndex == 0 ? 0 : this.GridLayout.Result.RowAxis.MaxDepthAxis[cIndex - 1];
                    var size = availableSize;
                    // A column whose width is already set constrains the item to that width.
                    // Otherwise the item may take the full available width.
                    if (this.GridLayout.PrivateColumnsForRowPanel[index].IsColumnWidthSetFrom)
                    {
                        size.Width = this.GridLayout.PrivateColumnsForRowPanel[index].ColumnWidthInternal;
                    }

                    item.Measure(size);
                    var desired = item.DesiredSize;
                    width += desired.Width;

                    if (desired.Height > height)
                        height = desired.Height;
                    // desired is a copy of the Size struct, so the added margin (max stays zero)
                    // only enlarges the column below, not the item's own DesiredSize.
                    if (index == depth)
                    {
                        desired.Width = desired.Width + (max.Width + this.Margin.Left);
                    }

                    // Columns only grow here, and these are the grid layout's shared row-panel
                    // columns, so measuring this panel can widen the grid's row headers.
                    if (this.GridLayout.PrivateColumnsForRowPanel[index].ColumnWidthInternal < desired.Width)
                    {
                        this.GridLayout.PrivateColumnsForRowPanel[index].ColumnWidthInternal = desired.Width;
                    }

                    cIndex++;
                }
            }

            return new Size(width, height); ;
        }
    }
}
