using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base class for all wrapped configuration/feature objects.
    /// </summary>
    public abstract class GridFeature : LocalizationBaseModel
    {
        /// <summary>
        /// Name of the feature.
        /// </summary>
        public virtual string Name
        {
            get
            {
                // The name is read from the localized settings under the "name" key. InferFeatures
                // matches it without regard to case.
                return GetString("name");
            }
        }

        /// <summary>
        /// Called before the data is serialized.
        /// </summary>
        /// <param name="queryString">Name/Value query string collection.</param>
        /// <param name="grid">Reference to the grid.</param>
        /// <param name="queryable">The filtered/sorted/etc. queryable.</param>
        public abstract void TransformDataSource(NameValueCollection queryString, IGridModel grid, out System.Linq.IQueryable queryable);

        /// <summary>
        /// Override to customize the large response before it is returned to the client.
        /// </summary>
        /// <param name="result"></param>
        public virtual void HandleResponse(LargeJsonResult result)
        {
        }

        /// <summary>
        /// Override to customize the wrapped response before it is returned to the client.
        /// </summary>
        /// <param name="response"></param>
        public virtual void HandleResponse(WrappedGridResponse response)
        {
        }
    }
}
