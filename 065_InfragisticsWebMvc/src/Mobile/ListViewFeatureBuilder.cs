/*
 * Gathers list view features for type T in one list. Each API method creates a feature wrapper,
 * appends the wrapper's feature to the list and returns the wrapper so the caller can configure it
 * fluently. The collection interface members all forward to that same list.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewFeatureBuilder<T> : ICollection<ListViewFeature> where T : class
    {
        private List<ListViewFeature> features = new List<ListViewFeature>();

        #region API

        public ListViewLoadOnDemandWrapper LoadOnDemand()
        {
            var fb = new ListViewLoadOnDemandWrapper();
            // Nothing checks for duplicates, so calling this twice stores two load-on-demand
            // entries.
            features.Add(fb.LoadOnDemand);
            return fb;
        }

        public ListViewSortingWrapper<T> Sorting()
        {
            var sortingBuilder = new ListViewSortingWrapper<T>();
            features.Add(sortingBuilder.Sorting);
            return sortingBuilder;
        }

        public ListViewFilteringWrapper<T> Filtering()
        {
            var filteringBuilder = new ListViewFilteringWrapper<T>();
            // The wrapper's Filtering getter returns the wrapper's own instance, so settings
            // chained onto the returned wrapper change the feature already stored here.
            features.Add(filteringBuilder.Filtering);
            return filteringBuilder;
        }

        #endregion

        #region ICollection

        public IEnumerator<ListViewFeature> GetEnumerator()
        {
            return this.features.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.features.GetEnumerator();
        }

        /// <summary>
        /// Explicit members are reachable only through an ICollection&lt;ListViewFeature&gt;
        /// reference and do not validate, so null entries are accepted.
        /// </summary>
        void ICollection<ListViewFeature>.Add(ListViewFeature f)
        {
            this.features.Add(f);
        }

        void ICollection<ListViewFeature>.Clear()
        {
            this.features.Clear();
        }

        /// <summary>
        /// Hands out the live list, not a copy, so changes made through it affect the features this
        /// builder holds.
        /// </summary>
        public List<ListViewFeature> Features
        {
            get
            {
                return features;
            }
        }

        bool ICollection<ListViewFeature>.Remove(ListViewFeature f)
        {
            return this.features.Remove(f);
        }

        bool ICollection<ListViewFeature>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<ListViewFeature>.Count
        {
            get { return this.features.Count; }
        }

        bool ICollection<ListViewFeature>.Contains(ListViewFeature f)
        {
            return this.features.Contains(f);
        }

        void ICollection<ListViewFeature>.CopyTo(ListViewFeature[] array, int arrayIndex)
        {
            this.features.CopyTo(array, arrayIndex);
        }

        #endregion
    }
}
