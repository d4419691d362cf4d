using System.Linq;
using System.Linq.Expressions;
using System.Collections.Specialized;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base class for all available features.
	/// </summary>
	public abstract class ListViewFeature : MobileModelWidgetBase
	{

		/// <summary>
		/// Works on the list view's data for this feature using the request query string and
		/// returns the result through the out parameter.
		/// </summary>
		public abstract void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out System.Linq.IQueryable queryable);

		/// <summary>
		/// Gets the name used to set the data-ig-feature attribute on the list view.
		/// This needs to be overridden in derived classes to be different that just "Feature".
		/// </summary>
		/// <value>The input key.</value>
		public virtual string Name
		{
			get
			{
				return GetString("name");
			}
		}

		/// <summary>
		/// Empty by default, so features only override the response overload they need.
		/// </summary>
		public virtual void HandleResponse(LargeJsonResult result) { }
		public virtual void HandleResponse(WrappedListViewResponse response) { }

		public override string IdName
		{
			// The feature name also serves as the ID base, so a feature with no "name" set gets a
			// null ID base.
			get { return Name; }
		}

		protected override string ToJqmAttributeString(string option)
		{
			var baseResponse = base.ToJqmAttributeString(option);

			//Expected result: api-search
			return base.ToJqmAttributeString(this.Name).Substring(1) + "-" + baseResponse;
		}
	}
}
