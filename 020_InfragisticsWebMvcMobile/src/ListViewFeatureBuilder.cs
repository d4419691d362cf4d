using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A fluent interface class for building features for a igListView.
	/// </summary>
	/// <typeparam name="T">The item type in the data source.</typeparam>
	public class ListViewFeatureBuilder<T> : ICollection<ListViewFeature> where T : class
	{
		List<ListViewFeature> features = new List<ListViewFeature>();

		/// <summary>
		/// Gets the wrapper for the ListViewLoadOnDemand feature.
		/// </summary>
		/// <returns>An instance of the ListViewLoadOnDemandWrapper.</returns>
		public ListViewLoadOnDemandWrapper LoadOnDemand()
		{
			// The wrapper's feature is added at once, so later fluent calls on the wrapper change
			// the entry already in this list.
			ListViewLoadOnDemandWrapper wrapper = new ListViewLoadOnDemandWrapper();
			this.features.Add(wrapper.LoadOnDemand);

        	return wrapper;
		}

		/// <summary>
		/// Gets the wrapper for the ListViewSorting feature.
		/// </summary>
		/// <returns>An instance of the ListViewSortingWrapper.</returns>
		public ListViewSortingWrapper<T> Sorting()
		{
			ListViewSortingWrapper<T> wrapper = new ListViewSortingWrapper<T>();
			this.features.Add(wrapper.Sorting);

			return wrapper;
		}

		/// <summary>
		/// Gets the wrapper for the ListViewFiltering feature.
		/// </summary>
		/// <returns>An instance of the ListViewFilteringWrapper.</returns>
		public ListViewFilteringWrapper<T> Filtering()
		{
			ListViewFilteringWrapper<T> wrapper = new ListViewFilteringWrapper<T>();
			this.features.Add(wrapper.Filtering);

			return wrapper;
		}

        /// <summary>
        /// Returns an enumerator over the features.
        /// </summary>
        public IEnumerator<ListViewFeature> GetEnumerator()
        {
            return this.features.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.features.GetEnumerator();
        }

        void ICollection<ListViewFeature>.Add(ListViewFeature f)
        {
            this.features.Add(f);
        }

        void ICollection<ListViewFeature>.Clear()
        {
            this.features.Clear();
        }

        /// <summary>
        /// Returns a List containing all features for this ListViewFeatureBuilder.
        /// </summary>
        public List<ListViewFeature> Features
        {
            get { return this.features; }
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
	}
}
