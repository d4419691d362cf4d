using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The row selectors column of the grid: row numbers and check boxes (a client feature).
    /// </summary>
    public class GridRowSelectors : GridInheritableFeature
    {
        /// <summary>
        /// Every instance carries the feature name "RowSelectors" among its options; no property of
        /// this class sets it.
        /// </summary>
        public GridRowSelectors()
        {
            SetString("name", "RowSelectors");
        }

        /// <summary>
        /// Each property reads and writes one option key named after it in camel case; the getter
        /// and setter must use the same key or a value set is not read back.
        /// </summary>
        public bool? EnableRowNumbering
        {
            get { return GetBool("enableRowNumbering"); }
            set { SetBool("enableRowNumbering", value); }
        }

        public bool? EnableCheckBoxes
        {
            get { return GetBool("enableCheckBoxes"); }
            set { SetBool("enableCheckBoxes", value); }
        }

        public int? RowNumberingSeed
        {
            get { return GetInt("rowNumberingSeed"); }
            set { SetInt("rowNumberingSeed", value); }
        }

        public string RowSelectorsColumnWidth
        {
            get { return GetString("rowSelectorsColumnWidth"); }
            set { SetString("rowSelectorsColumnWidth", value); }
        }

        public bool? RequireSelection
        {
            get { return GetBool("requireSelection"); }
            set { SetBool("requireSelection", value); }
        }

        public bool? ShowCheckBoxesOnFocus
        {
            get { return GetBool("showCheckBoxesOnFocus"); }
            set { SetBool("showCheckBoxesOnFocus", value); }
        }

        public bool? EnableSelectAllForPaging
        {
            get { return GetBool("enableSelectAllForPaging"); }
            set { SetBool("enableSelectAllForPaging", value); }
        }

        /// <summary>
        /// Both templates are stored as given; nothing here checks their content.
        /// </summary>
        public string SelectAllForPagingTemplate
        {
            get { return GetString("selectAllForPagingTemplate"); }
            set { SetString("selectAllForPagingTemplate", value); }
        }

        public string DeselectAllForPagingTemplate
        {
            get { return GetString("deselectAllForPagingTemplate"); }
            set { SetString("deselectAllForPagingTemplate", value); }
        }

        /// <summary>
        /// This feature works on the client only: the data passes unchanged.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // The cast requires DataSource to be an IQueryable; any other type throws
            // InvalidCastException, even though this feature changes no data.
            queryable = (IQueryable)grid.DataSource;
        }
    }
}
