/*
 * Fluent wrapper for a child grid layout; the keyed constructor gives it a GridColumnLayoutModel
 * holding the layout's key.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The naming convention follows the TABLE tag
    /// </summary>
    public class GridColumnLayout<T> : GridWrapper<T> where T :class
    {
        public GridColumnLayout()
        {
        
        }
        public GridColumnLayout(string key)
        {
            Model = new GridColumnLayoutModel();
            ((GridColumnLayoutModel)Model).Key = key;
        }

        /// <summary>
        /// Works only when Model is a GridColumnLayoutModel.
        /// </summary>
        public GridColumnLayout<T> Key(string key)
        {
            ((GridColumnLayoutModel)Model).Key = key;
            return this;
        }

    }
}
