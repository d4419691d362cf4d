/*
 * Collects sorted-field definitions for a preset or for the sorting feature. A field is either
 * created empty and configured through a returned wrapper, or built from a strongly typed property
 * lambda plus a direction. Every field is added to the list as soon as it is created, so later
 * chained calls still reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Er = System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    public class SortingSortedFieldsBuilder<T> : ICollection<ListViewSortedField>
        where T : class
    {
        private List<ListViewSortedField> sortedFields = new List<ListViewSortedField>();
        public List<ListViewSortedField> SortedFields
        {
            get { return sortedFields; }
        }

        /// <summary>
        /// Adds a ListViewSortedField to the SortedFields list an returns it for use inside the block
        /// </summary>
        /// <returns></returns>
        public ListViewSortedFieldWrapper SortedField()
        {
            ListViewSortedFieldWrapper wrapper = new ListViewSortedFieldWrapper();
            this.sortedFields.Add(wrapper.SortedField);
            return wrapper;
        }

        public ListViewSortedFieldWrapper SortedFieldFor<TProperty>(Er.Expression<Func<T, TProperty>> propSpec, SortMode direction)
        {
                // The lambda body must be a member access: x => x.Name gives "Name", and x =>
                // x.Address.City gives only "City". If the as-cast cannot turn the body into a
                // MemberExpression, as with a value-type member boxed to object, it yields null
                // and the next line throws NullReferenceException.
                var memberExpression = propSpec.Body as Er.MemberExpression;
                var fieldName = memberExpression.Member.Name;

                ListViewSortedFieldWrapper wrapper = new ListViewSortedFieldWrapper();
                wrapper.SortedField.FieldName = fieldName;
                wrapper.SortedField.Direction = direction;
                this.sortedFields.Add(wrapper.SortedField);

                return wrapper;
        }

        #region ICollection<ListViewSortedField>
        /// <summary>
        /// Enumeration and the explicit collection members all act on the same list that
        /// SortedFields exposes.
        /// </summary>
        public IEnumerator<ListViewSortedField> GetEnumerator()
        {
            return sortedFields.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return sortedFields.GetEnumerator();
        }

        void ICollection<ListViewSortedField>.Add(ListViewSortedField s)
        {
            sortedFields.Add(s);
        }

        void ICollection<ListViewSortedField>.Clear()
        {
            sortedFields.Clear();
        }

        bool ICollection<ListViewSortedField>.Remove(ListViewSortedField s)
        {
            return sortedFields.Remove(s);
        }

        bool ICollection<ListViewSortedField>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<ListViewSortedField>.Count
        {
            get { return sortedFields.Count; }
        }

        bool ICollection<ListViewSortedField>.Contains(ListViewSortedField s)
        {
            return sortedFields.Contains(s);
        }

        void ICollection<ListViewSortedField>.CopyTo(ListViewSortedField[] array, int arrayIndex)
        {
            sortedFields.CopyTo(array, arrayIndex);
        }
        #endregion
    }
}
