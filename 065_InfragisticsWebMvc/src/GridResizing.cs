using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Column resizing of the grid (a client feature).
    /// </summary>
    public class GridResizing : GridInheritableFeature
    {
        /// <summary>
        /// Every instance carries the feature name "Resizing" among its options; no property of
        /// this class sets it.
        /// </summary>
        public GridResizing()
        {
            SetString("name", "Resizing");
        }

        public bool? AllowDoubleClickToResize
        {
            get { return GetBool("allowDoubleClickToResize"); }
            set { SetBool("allowDoubleClickToResize", value); }
        }

        public bool? DeferredResizing
        {
            get { return GetBool("deferredResizing"); }
            set { SetBool("deferredResizing", value); }
        }

        public int? HandleTreshold
        {
            get { return GetInt("handleTreshold"); }
            set { SetInt("handleTreshold", value); }
        }

        /// <summary>
        /// Each property reads and writes one option key, and the getter and setter must use the
        /// same key or a value set is not read back.
        /// </summary>
        public List<ColumnResizingSetting> ColumnSettings
        {
            get { return GetIEnumerable<List<ColumnResizingSetting>>("columnSettings"); }
            set { SetIEnumerable<List<ColumnResizingSetting>>("columnSettings", value); }
        }

        /// <summary>
        /// This feature works on the client only: the data passes unchanged.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // The cast requires DataSource to be an IQueryable; any other type throws
            // InvalidCastException, even though the data is not changed.
            queryable = (IQueryable)grid.DataSource;
        }
    }
}
