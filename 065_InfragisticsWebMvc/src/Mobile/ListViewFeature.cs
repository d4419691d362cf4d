/*
 * Abstract base for list view features: each subclass must turn a query string and list view into
 * an IQueryable, may override the two no-op response hooks, and is identified by its stored "name"
 * value, which also prefixes its attribute names.
 */
using System.Collections.Specialized;
using System.Linq;


namespace Infragistics.Web.Mvc.Mobile {
    using System.Text;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;


    /// <summary>
    /// Contract for a listview feature
    /// </summary>
    public abstract class ListViewFeature : MobileModelBase {
        public abstract void TransformDataSource( NameValueCollection queryString, IListViewModel listView, out IQueryable queryable );

        /// <summary>
        /// Gets the name of the feature
        /// </summary>
        public virtual string Name { get { return this.GetString( "name" ); } }

        public virtual void HandleResponse( LargeJsonResult result )
        { ; }

        public virtual void HandleResponse( WrappedListViewResponse response )
        { ; }

        public override string IdName
        {
            get
            {
                return this.Name;
            }
        }

        protected override string ToJqmAttributeString(string option)
        {
            string propName = base.ToJqmAttributeString( option );
            // The feature name goes through the same base conversion, loses its first character,
            // and is joined to the converted option name with a hyphen.
            return base.ToJqmAttributeString( this.Name ).Substring( 1 ) + "-" + propName;
        }
    }
}
