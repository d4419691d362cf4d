using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Merging of equal neighbouring cells of the grid (a client feature).
    /// </summary>
    public class GridCellMerging : GridInheritableFeature
    {
        public GridCellMerging()
        {
            SetString("name", "CellMerging");
        }

        /// <summary>
        /// This feature works on the client only: the data passes unchanged.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            queryable = (IQueryable)grid.DataSource;
        }
    }
}
