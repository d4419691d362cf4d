/*
 * A filter drop area that lists the hierarchies placed on the data source's filter axis. It
 * accepts a dropped hierarchy only when it is on neither the rows nor the columns. Its items are
 * rebuilt from the data source's filter list, and removing an item asks the data source to remove
 * that filter asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Olap;
using Infragistics.Win.UltraWinPivotGrid.Data;
using System.Collections;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Core;

namespace Infragistics.Win.UltraWinPivotGrid
{
    public class FilterDropArea : PivotGridFilterableDropAreaBase
    {
        internal FilterDropArea(UltraPivotGrid control) : base(control)
        {
        }

        protected override string DefaultText
        {
            get { return Shared.SR.GetString("DropAreaText_Filter"); }
        }

        internal override PropertyIds PropId
        {
            get { return PropertyIds.FilterDropArea; }
        }

        /// <summary>
        /// Only hierarchies qualify, and only when drops are allowed. A hierarchy already on the
        /// rows or columns is refused, so no hierarchy is on both a filter and an axis.
        /// </summary>
        public override bool AcceptsDrop(ICoreOlapElement element)
        {
            if (!this.AllowDrop)
                return false;

            Hierarchy hierarchy = element as Hierarchy;
            if (hierarchy == null)
                return false;

            if (this.IsOnAxis(element, AxisType.Rows) || this.IsOnAxis(element, AxisType.Columns))
                return false;

            return true;
        }

        internal override Type ElementType
        {
            get { return typeof(Hierarchy); }
        }

        internal override void SyncWithDataSource(OlapDataSource dataSource)
        {
            // The old items are cleared first, so a source without filters leaves the area empty.
            this.Items.Clear(false);

            OlapDataSourceInternal dataSourceInternal = dataSource != null ? dataSource.DataSourceInternal : null;
            IList<ICoreOlapElement> filters = dataSourceInternal == null ? null : dataSourceInternal.Filters;

            if (filters == null || filters.Count == 0)
                return;

            // Each filter element is cast to Hierarchy while the items are inserted in filter
            // order.
            foreach (Hierarchy hierarchy in filters)
            {
                this.InsertItem(hierarchy);
            }

            this.Items.InitializeFromCache(this.ItemCache);
        }

        internal override bool RemoveItem(Win.UltraWinPivotGrid.PivotGridDropAreaItem item)
        {
            var control = this.PivotGrid;
            // Nothing is removed while the grid's UI is locked, for example during a pending data
            // source change.
            if (control == null || control.IsUILocked)
                return false;

            OlapDataSource ds = control.OlapData;
            if (ds == null)
                return false;

            return ds.RemoveFilterAsync(item.OlapElement as Hierarchy, true, control);
        }

        internal override UltraPivotGrid.StockImages ImageID
        {
            get
            {
                return UltraPivotGrid.StockImages.Filter;
            }
        }
    }
}
