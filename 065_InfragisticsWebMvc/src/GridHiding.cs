using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Column hiding of the grid (a client feature).
    /// </summary>
    public class GridHiding : GridInheritableFeature
    {
        public GridHiding()
        {
            SetString("name", "Hiding");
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
