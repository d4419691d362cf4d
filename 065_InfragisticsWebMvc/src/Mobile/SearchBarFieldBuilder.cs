/*
 * Collects search bar field definitions for the ListView through a fluent API. Each factory call
 * creates a SearchBarFieldWrapper, appends its SearchBarField to the builder's list right away,
 * and returns the wrapper, so further settings land on the listed object. SearchBarFieldFor also
 * derives the field name from a lambda over T. When the model declares a display name, it sets
 * that as the Text. The list is exposed directly through SearchBarFields and the explicit
 * ICollection members.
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
    /// Defines a SearchBarFieldBuilder class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SearchBarFieldBuilder<T> : ICollection<SearchBarField> where T : class
    {
        private List<SearchBarField> searchBarFields = new List<SearchBarField>();

        /// <summary>
        /// Returns the linked list of searchBarFields
        /// </summary>
        public List<SearchBarField> SearchBarFields
        {
            get { return searchBarFields; }
        }

        public SearchBarFieldWrapper SearchBarField()
        {
            SearchBarFieldWrapper wrapper = new SearchBarFieldWrapper();
            searchBarFields.Add(wrapper.SearchField);
            return wrapper;
        }

        public SearchBarFieldWrapper SearchBarFieldFor<TProperty>(Expression<Func<T, TProperty>> propSpec)
        {
            // The lambda must be a direct member access such as x => x.Name; any other body shape
            // leaves body null, and the next line throws.
            MemberExpression body = propSpec.Body as MemberExpression;
            string fieldName = body.Member.Name;

            var filter = new SearchBarFieldWrapper();
            filter.SearchField.FieldName = fieldName;

            // Metadata is read against an empty ViewDataDictionary, so the result depends on T's
            // metadata and not on any model instance. If Name carries the display name "Full
            // name", Text becomes "Full name"; otherwise Text stays unset.
            var md = ModelMetadata.FromLambdaExpression(propSpec, new ViewDataDictionary<T>());
            if (md != null && !string.IsNullOrEmpty(md.DisplayName))
            {
                filter.SearchField.Text = md.DisplayName;
            }

            searchBarFields.Add(filter.SearchField);
            return filter;
        }

        public IEnumerator<SearchBarField> GetEnumerator()
        {
            return searchBarFields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return searchBarFields.GetEnumerator();
        }

        void ICollection<SearchBarField>.Add(SearchBarField s)
        {
            searchBarFields.Add(s);
        }

        void ICollection<SearchBarField>.Clear()
        {
            searchBarFields.Clear();
        }

        bool ICollection<SearchBarField>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<SearchBarField>.Remove(SearchBarField s)
        {
            return searchBarFields.Remove(s);
        }

        int ICollection<SearchBarField>.Count
        {
            get { return searchBarFields.Count; }
        }

        bool ICollection<SearchBarField>.Contains(SearchBarField s)
        {
            return searchBarFields.Contains(s);
        }

        void ICollection<SearchBarField>.CopyTo(SearchBarField[] array, int arrayIndex)
        {
            searchBarFields.CopyTo(array, arrayIndex);
        }
    }

    public class SearchBarFieldWrapper
    {
        private SearchBarField f = new SearchBarField();
        public SearchBarField SearchField
        {
            get { return f; }
        }

        public SearchBarFieldWrapper FieldName(string fieldName)
        {
            f.FieldName = fieldName;
            return this;
        }

        public SearchBarFieldWrapper FilterCondition(string filterCondition)
        {
            f.FilterCondition = filterCondition;
            return this;
        }
       
        /// <summary>
        /// Calling Text after SearchBarFieldFor overrides any display name that was taken from
        /// metadata.
        /// </summary>
        public SearchBarFieldWrapper Text(string text)
        {
            f.Text = text;
            return this;
        }
    }   
}
