using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Mobile;
using System.Collections;

namespace Infragistics.Web.Mvc.Mobile 
{
	/// <summary>
	/// Represents a list view child layout builder
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ListViewChildLayoutBuilder<T> where T : class
	{
		/// <summary>
		/// Returns the constructed child layout
		/// </summary>
		public IListViewChildLayoutModel ChildLayout
		{
			get
			{
				return this.childLayout;
			}
		}

		private IListViewChildLayoutModel childLayout;
		private List<IListViewModel> lists = new List<IListViewModel>();
        /// <summary>
        /// Constructs a child layout from a property
        /// </summary>
        /// <typeparam name="TProperty">The type that the layout binds to, normally the type of the property specified</typeparam>
        /// <param name="propSpec">The property specifier</param>
        /// <returns>An list view child layout</returns>
        public ListViewChildLayout<TProperty> For<TProperty>( Expression<Func<T, IEnumerable<TProperty>>> propSpec) where TProperty : class
        {
			// The lambda body must be a direct member access such as x => x.Orders; any other
			// shape leaves me null and the key lookup below throws.
			MemberExpression me = propSpec.Body as MemberExpression;
            ModelMetadata md = ModelMetadata.FromLambdaExpression( propSpec, new ViewDataDictionary<T>() );

			object model = md.Model;
			// The member name becomes the child layout key, so it must match the property name the
			// data is read through.
			string key = me.Member.Name;

			ListViewChildLayout<TProperty> model2 = new ListViewChildLayout<TProperty>( key );
			// Only the most recent For call is kept; calling For again replaces the earlier child
			// layout.
			this.childLayout = model2.Model as IListViewChildLayoutModel;

			return model2;
        }

        /// <summary>
        /// Constructs a child layout from a property
        /// </summary>
        /// <typeparam name="TProperty">The type that the layout binds to, normally the type of the property specified</typeparam>
        /// <param name="propSpec">The property specifier</param>
        /// <returns>An list view child layout</returns>
		public ListViewChildLayout<TProperty> For<TProperty>( Expression<Func<T, IQueryable<TProperty>>> propSpec ) where TProperty : class
		{
			// Same rule as the IEnumerable overload: the body must be a plain member access, or me
			// is null.
			MemberExpression me = propSpec.Body as MemberExpression;
			ModelMetadata md = ModelMetadata.FromLambdaExpression( propSpec, new ViewDataDictionary<T>() );

			object model = md.Model;
			string key = me.Member.Name;

			ListViewChildLayout<TProperty> model2 = new ListViewChildLayout<TProperty>( key );
			// A later call on this builder overwrites this layout.
			this.childLayout = model2.Model as IListViewChildLayoutModel;

			return model2;
		}
	}
}
