/*
 * Lets a ListView define one nested layout for a child collection. For accepts a lambda selecting
 * an IEnumerable or IQueryable member of T, and the member's name becomes the child key. It
 * creates a ListViewChildLayout for the element type, remembers that layout's model, and returns
 * the layout so the caller can go on configuring it. ListView.ChildLayout reads the ChildLayout
 * property once the delegate returns.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	public class ListViewChildLayoutBuilder<T>
		where T : class
	{
		/// <summary>
		/// Holds only the most recent layout. Each For call overwrites it, and it stays null if For
		/// is never called.
		/// </summary>
		private IListViewChildLayoutModel childLayout;
		private List<IListViewModel> lists = new List<IListViewModel>();
		public ListViewChildLayoutBuilder()
		{}

		/// <summary>
		/// The returned layout shares its model object with childLayout, so options chained onto it
		/// after For still appear in ChildLayout. The lambda body must be a direct member access,
		/// or me is null and reading Member throws.
		/// </summary>
		public ListViewChildLayout<TProperty> For<TProperty>(Expression<Func<T, IEnumerable<TProperty>>> propSpec) where TProperty : class
		{
			MemberExpression me = propSpec.Body as MemberExpression;

			ModelMetadata modelMeta = ModelMetadata.FromLambdaExpression(propSpec, new ViewDataDictionary<T>());

			object mv = modelMeta.Model;
			string childName = me.Member.Name;

			ListViewChildLayout<TProperty> setter = new ListViewChildLayout<TProperty>(childName);
			this.childLayout = setter.Model as IListViewChildLayoutModel;
			return setter;
		}

		public ListViewChildLayout<TProperty> For<TProperty>(Expression<Func<T, IQueryable<TProperty>>> propSpec) where TProperty : class
		{
			MemberExpression me = propSpec.Body as MemberExpression;

			ModelMetadata modelMeta = ModelMetadata.FromLambdaExpression(propSpec, new ViewDataDictionary<T>());

			object mv = modelMeta.Model;
			string childName = me.Member.Name;

			ListViewChildLayout<TProperty> setter = new ListViewChildLayout<TProperty>(childName);
			this.childLayout = setter.Model as IListViewChildLayoutModel;
			return setter;
		}

		public IListViewChildLayoutModel ChildLayout
		{
			get
			{
				return childLayout;
			}
		}

	}
}
