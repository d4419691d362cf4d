/*
 * Builds lists of filtered fields through a fluent API. FilteringFilteredFieldsBuilder creates a
 * ListViewFilteredFieldWrapper on each call, adds the wrapper's field to its list at once, and
 * returns the wrapper so the caller can then set name, search value, condition and logic. Because
 * the list holds the same field object that the wrapper edits, later wrapper calls change the
 * stored entry. The same list is also exposed through explicit ICollection members. Preset gives
 * derived presets a Text option stored under "text".
 */
using System;
using System.Linq;
using System.Web.Mvc;
using System.Collections.Generic;
using Infragistics.Web.Mvc.Mobile;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Each setter writes to the one field instance and returns this, so calls can chain; setting
	/// the same option twice keeps the last value.
	/// </summary>
	public class ListViewFilteredFieldWrapper
	{
		ListViewFilteredField s = new ListViewFilteredField();

		/// <summary>
		/// Gets the built field.
		/// </summary>
		public ListViewFilteredField FilteredField
		{
			get { return s; }
		}

		public ListViewFilteredFieldWrapper FieldName(string fieldName)
		{
			s.FieldName = fieldName;
			return this;
		}

		public ListViewFilteredFieldWrapper SearchValue(object searchValue)
		{
			s.SearchValue = searchValue;
			return this;
		}

		public ListViewFilteredFieldWrapper Condition(string condition)
		{
			s.Condition = condition;
			return this;
		}

		public ListViewFilteredFieldWrapper Logic(string logic)
		{
			s.Logic = logic;
			return this;
		}
	}

	public class FilteringFilteredFieldsBuilder<T> : ICollection<ListViewFilteredField> where T : class
	{
		private List<ListViewFilteredField> filteredFields = new List<ListViewFilteredField>();

		/// <summary>
		/// Gets the filtered fields.
		/// </summary>
		public List<ListViewFilteredField> FilteredFields
		{
			get { return filteredFields; }
		}

		/// <summary>
		/// Adds a filtered field to the list of filtered fields.
		/// </summary>
		/// <returns></returns>
		public ListViewFilteredFieldWrapper FilteredField()
		{
			var wrapper = new ListViewFilteredFieldWrapper();

			filteredFields.Add(wrapper.FilteredField);

			return wrapper;
		}

		public ListViewFilteredFieldWrapper FilteredFieldFor<TProperty>(Expression<Func<T, TProperty>> propSpec)
		{
			// Takes the member name from a lambda body such as x => x.Name, which gives FieldName
			// "Name". If the body is not a member access, for example a method call, the cast
			// yields null and the next line throws NullReferenceException.
			var memberExpr = propSpec.Body as MemberExpression;
			var propName = memberExpr.Member.Name;

			var wrapper = new ListViewFilteredFieldWrapper();

			wrapper.FilteredField.FieldName = propName;

			filteredFields.Add(wrapper.FilteredField);
			return wrapper;
		}

		#region ICollection
		public IEnumerator<ListViewFilteredField> GetEnumerator()
		{
			return filteredFields.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return filteredFields.GetEnumerator();
		}

		void ICollection<ListViewFilteredField>.Add(ListViewFilteredField s)
		{
			filteredFields.Add(s);
		}

		void ICollection<ListViewFilteredField>.Clear()
		{
			filteredFields.Clear();
		}

		bool ICollection<ListViewFilteredField>.Remove(ListViewFilteredField s)
		{
			return filteredFields.Remove(s);
		}

		bool ICollection<ListViewFilteredField>.IsReadOnly
		{
			get { return false; }
		}

		int ICollection<ListViewFilteredField>.Count
		{
			get { return filteredFields.Count; }
		}

		bool ICollection<ListViewFilteredField>.Contains(ListViewFilteredField s)
		{
			return filteredFields.Contains(s);
		}

		void ICollection<ListViewFilteredField>.CopyTo(ListViewFilteredField[] array, int arrayIndex)
		{
			filteredFields.CopyTo(array, arrayIndex);
		}
		#endregion
	}

	public abstract class Preset : MobileModelBase
	{
		public string Text
		{
			get { return GetString("text"); }
			set { SetString("text", value); }
		}
	}
}
