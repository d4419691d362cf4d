using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fixing (pinning) of grid columns (a client feature).
    /// </summary>
    public class GridColumnFixing : GridInheritableFeature
    {
        public GridColumnFixing()
        {
            SetString("name", "ColumnFixing");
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
