using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Cell tooltips of the grid (a client feature).
    /// </summary>
    public class GridTooltips : GridInheritableFeature
    {
        public GridTooltips()
        {
            SetString("name", "Tooltips");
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
