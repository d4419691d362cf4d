/*
 * Collects SearchBarField objects into a list. Each factory method creates a wrapper, adds the
 * wrapper's field to the list at once, and returns the wrapper. Later calls on that wrapper
 * therefore change a field that is already in the list. The ICollection<SearchBarField> members
 * are implemented explicitly and pass straight through to the list.
 */
using Infragistics.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	public class SearchBarFieldBuilder<T> : ICollection<SearchBarField> where T : class
	{
		private List<SearchBarField> searchBarFields = new List<SearchBarField>();

		public List<SearchBarField> SearchBarFields
		{
			get { return searchBarFields; }
		}

		public SearchBarFieldWrapper SearchBarField()
		{
			SearchBarFieldWrapper setter = new SearchBarFieldWrapper();
			searchBarFields.Add(setter.SearchField);
			return setter;
		}

		/// <summary>
		/// The field name is the lambda's member name, which must be a direct member access. Text
		/// is filled from the model metadata's DisplayName only when that is non-empty, for example
		/// a display name set by a data-annotation attribute. Otherwise Text is left unset.
		/// </summary>
		public SearchBarFieldWrapper SearchBarFieldFor<TProperty>(Expression<Func<T, TProperty>> propSpec)
		{
			MemberExpression me = propSpec.Body as MemberExpression;
			string propName = me.Member.Name;
			SearchBarFieldWrapper setter = new SearchBarFieldWrapper();
			setter.SearchField.FieldName = propName;
			ModelMetadata meta = ModelMetadata.FromLambdaExpression<T, TProperty>(propSpec, new ViewDataDictionary<T>());
			if (meta != null)
				if (!String.IsNullOrEmpty(meta.DisplayName))
					setter.SearchField.Text = meta.DisplayName;
			searchBarFields.Add(setter.SearchField);
			return setter;
		}

		#region System.Collections.Generic.ICollection<SearchBarField> Members

		public System.Collections.Generic.IEnumerator<SearchBarField> GetEnumerator()
		{
			return searchBarFields.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return searchBarFields.GetEnumerator();
		}

		/// <summary>
		/// Because this is an explicit interface member, it can be called only through an
		/// ICollection&lt;SearchBarField&gt; reference. It adds the field without creating a
		/// wrapper.
		/// </summary>
		void ICollection<SearchBarField>.Add(SearchBarField s)
		{
			searchBarFields.Add( s );
		}

		void ICollection<SearchBarField>.Clear()
		{
			searchBarFields.Clear();
		}

		bool ICollection<SearchBarField>.Remove(SearchBarField s)
		{
			return searchBarFields.Remove( s );
		}

		bool ICollection<SearchBarField>.IsReadOnly
		{
			get { return false; }
		}

		int ICollection<SearchBarField>.Count
		{
			get { return searchBarFields.Count; }
		}

		bool ICollection<SearchBarField>.Contains(SearchBarField s)
		{
			return searchBarFields.Contains( s );
		}

		void ICollection<SearchBarField>.CopyTo(SearchBarField[] array, int arrayIndex)
		{
			searchBarFields.CopyTo( array, arrayIndex );
		}

		#endregion
	}
}
