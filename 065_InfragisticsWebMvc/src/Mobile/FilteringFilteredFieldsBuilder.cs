/*
 * Collects filtered-field definitions for one filtering preset through a fluent API. Each factory
 * call creates a wrapper, adds the wrapper's ListViewFilteredField to the list at once, and
 * returns the wrapper. The caller then keeps setting properties on the same object that already
 * sits in the list. FilteredFields and the explicit ICollection members hand out that same List
 * instance, so edits made through either are seen by both.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Defines a FilteringFilteredFieldsBuilder object that is specific for the ListView FilteredFields collection.
    /// </summary>
    /// <remarks>
    /// This object takes care of formatting the client-side JS object definition.
    /// </remarks>
    /// <typeparam name="T"></typeparam>
    public class FilteringFilteredFieldsBuilder<T> : ICollection<ListViewFilteredField> where T : class
    {
        private List<ListViewFilteredField> filteredFields = new List<ListViewFilteredField>();

        /// <summary>
        /// Returns the linked list of filteredFields
        /// </summary>
        public List<ListViewFilteredField> FilteredFields
        {
            get { return filteredFields; }
        }

        /// <summary>
        /// Adds an empty field first. FieldName, SearchValue, Condition and Logic are filled in
        /// afterward through the returned wrapper, so the chain order of those setters does not
        /// matter.
        /// </summary>
        public ListViewFilteredFieldWrapper FilteredField()
        {
            ListViewFilteredFieldWrapper wrapper = new ListViewFilteredFieldWrapper();
            filteredFields.Add(wrapper.FilteredField);
            return wrapper;
        }

        public ListViewFilteredFieldWrapper FilteredFieldFor<TProperty>(Expression<Func<T, TProperty>> propSpec)
        {
            // The lambda must be a direct member access such as x => x.Price; any other body shape
            // leaves body null, and the next line throws NullReferenceException. Only the member's
            // simple name is kept, so x => x.Address.City yields "City".
            MemberExpression body = propSpec.Body as MemberExpression;
            string fieldName = body.Member.Name;

            var filter = new ListViewFilteredFieldWrapper();
            filter.FilteredField.FieldName = fieldName;

            filteredFields.Add(filter.FilteredField);
            return filter;
        }

        public IEnumerator<ListViewFilteredField> GetEnumerator()
        {
            return filteredFields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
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

        bool ICollection<ListViewFilteredField>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<ListViewFilteredField>.Remove(ListViewFilteredField s)
        {
            return filteredFields.Remove(s);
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

    }
}
