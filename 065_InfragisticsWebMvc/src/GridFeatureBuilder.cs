/*
 * Collects grid feature objects into one private list that backs both the fluent builder methods
 * and the ICollection<GridFeature> implementation. Each activation method creates a new wrapper,
 * stores the feature object taken from that wrapper in the list, and hands the wrapper back so the
 * caller can go on configuring it. The ICollection members are implemented explicitly and reach
 * the same list, so they are visible only through an ICollection<GridFeature> reference, while
 * GetEnumerator and the Features property are public. Features returns the list field itself, so
 * changes made through it, through the builder methods or through the interface all affect one
 * shared collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Class which builds a collection of GridFeature objects inside of the wrapper object.
    /// </summary>
    /// <typeparam name="T">Must be a class.</typeparam>
    public class GridFeatureBuilder<T> : ICollection<GridFeature>
        where T :class
    {
        #region Fields

        /// <summary/>
        protected List<GridFeature> features = new List<GridFeature>();

        #endregion // Fields

        #region Public Methods

        /// <summary>
        /// Activates paging.
        /// </summary>
        /// <returns></returns>
        public GridPagingWrapper Paging()
        {
            // A fresh wrapper is made on every call and the list is never checked first, so
            // calling Paging twice leaves two paging entries in the list.
            GridPagingWrapper w = new GridPagingWrapper();
            // Only the feature object is stored; the wrapper goes back to the caller for further
            // settings.
            features.Add(w.Paging);
            return w;
        }

        /// <summary>
        /// Activates sorting
        /// </summary>
        /// <returns></returns>
        public GridSortingWrapper Sorting()
        {
            // As with paging, repeated calls append another sorting entry rather than reusing the
            // existing one.
            GridSortingWrapper w = new GridSortingWrapper();
            features.Add(w.Sorting);
            return w;
        }

        /// <summary>
        /// Activates filtering
        /// </summary>
        /// <returns></returns>
        public GridFilteringWrapper Filtering()
        {
            GridFilteringWrapper w = new GridFilteringWrapper();
            features.Add(w.Filtering);
            return w;
        }

        /// <summary>
        /// Activates updating
        /// </summary>
        /// <returns></returns>
        public GridUpdatingWrapper Updating()
        {
            // The same create, add and return pattern is used by every activation method below,
            // each with its own wrapper type.
            GridUpdatingWrapper w = new GridUpdatingWrapper();
            features.Add(w.Updating);
            return w;
        }

        /// <summary>
        /// Activates selection
        /// </summary>
        /// <returns></returns>
        public GridSelectionWrapper Selection()
        {
            GridSelectionWrapper w = new GridSelectionWrapper();
            features.Add(w.Selection);
            return w;
        }

        /// <summary>
        /// Activates tooltips.
        /// </summary>
        /// <returns></returns>
        public GridTooltipsWrapper Tooltips()
        {
            GridTooltipsWrapper w = new GridTooltipsWrapper();
            features.Add(w.Tooltips);
            return w;
        }

        /// <summary>
        /// Activates row selectors.
        /// </summary>
        /// <returns></returns>
        public GridRowSelectorsWrapper RowSelectors()
        {
            GridRowSelectorsWrapper w = new GridRowSelectorsWrapper();
            features.Add(w.RowSelectors);
            return w;
        }

        /// <summary>
        /// Activates cell merging.
        /// </summary>
        /// <returns></returns>
        public GridCellMergingWrapper CellMerging()
        {
            GridCellMergingWrapper w = new GridCellMergingWrapper();
            features.Add(w.CellMerging);
            return w;
        }

        /// <summary>
        /// Activates column moving.
        /// </summary>
        /// <returns></returns>
        public GridColumnMovingWrapper ColumnMoving()
        {
            GridColumnMovingWrapper w = new GridColumnMovingWrapper();
            features.Add(w.ColumnMoving);
            return w;
        }

        /// <summary>
        /// Activates responsive, replacing RowLayouts feature.
        /// </summary>
        /// <returns></returns>
        public GridResponsiveWrapper Responsive()
        {
            GridResponsiveWrapper w = new GridResponsiveWrapper();
            // Here the stored feature is read from the wrapper's GridResponsive property, not from
            // a property named after the method.
            features.Add(w.GridResponsive);
            return w;
        }

        /// <summary>
        /// Activates column fixing.
        /// </summary>
        /// <returns></returns>
        public GridColumnFixingWrapper ColumnFixing()
        {
            GridColumnFixingWrapper w = new GridColumnFixingWrapper();
            features.Add(w.ColumnFixing);
            return w;
        }

        /// <summary>
        ///  Activates resizing.
        /// </summary>
        /// <returns></returns>
        public GridResizingWrapper Resizing()
        {
            GridResizingWrapper w = new GridResizingWrapper();
            features.Add(w.Resizing);
            return w;
        }

        /// <summary>
        ///  Activates hiding.
        /// </summary>
        /// <returns></returns>
        public GridHidingWrapper Hiding()
        {
            GridHidingWrapper w = new GridHidingWrapper();
            features.Add(w.Hiding);
            return w;
        }

        /// <summary>
        ///  Activates summaries.
        /// </summary>
        /// <returns></returns>
        public GridSummariesWrapper Summaries()
        {
            GridSummariesWrapper w = new GridSummariesWrapper();
            features.Add(w.Summaries);
            return w;
        }

        /// <summary>
        ///  Activates multi column headers.
        /// </summary>
        /// <returns></returns>
        public GridMultiColumnHeadersWrapper MultiColumnHeaders()
        {
            GridMultiColumnHeadersWrapper w = new GridMultiColumnHeadersWrapper();
            // The multi column headers wrapper exposes its feature as MultiColumns, which is the
            // object put in the list.
            features.Add(w.MultiColumns);
            return w;
        }

        /// <summary>
        /// Activates append rows on demand mode.
        /// </summary>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper AppendRowsOnDemand()
        {
            GridAppendRowsOnDemandWrapper w = new GridAppendRowsOnDemandWrapper();
            features.Add(w.AppendRowsOnDemand);
            return w;
        }

        /// <summary>
        /// Activates group by.
        /// </summary>
        /// <returns></returns>
        public GridGroupByWrapper GroupBy()
        {
            // Group by is added in the same way; nothing here ties it to sorting, so each must be
            // activated on its own.
            GridGroupByWrapper w = new GridGroupByWrapper();
            features.Add(w.GroupBy);
            return w;
        }
        #endregion // Public Methods

        #region IEnumerable<GridFeature>

        /// <summary/>
        public IEnumerator<GridFeature> GetEnumerator()
        {
            // The enumerator is the list's own, so adding or removing features while a foreach
            // over this builder is running makes List<T> throw InvalidOperationException.
            return features.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return features.GetEnumerator();
        }

        /// <summary>
        /// Reached only through an ICollection&lt;GridFeature&gt; reference; it appends without any
        /// duplicate check and, like List&lt;T&gt;, accepts null.
        /// </summary>
        void ICollection<GridFeature>.Add(GridFeature f)
        {
            features.Add(f);
        }

        /// <summary>
        /// Empties the shared list, which also empties whatever the Features property returned
        /// earlier.
        /// </summary>
        void ICollection<GridFeature>.Clear()
        {
            features.Clear();
        }

        /// <summary>
        /// All wrapped features.
        /// </summary>
        public List<GridFeature> Features { get { return features; } }

        /// <summary>
        /// List&lt;T&gt;.Remove drops only the first matching entry by default equality and returns
        /// false when the feature is absent, so a feature added twice needs two calls.
        /// </summary>
        bool ICollection<GridFeature>.Remove(GridFeature f)
        {
            return features.Remove(f);
        }

        /// <summary>
        /// Always false, because callers are allowed to add, remove and clear features.
        /// </summary>
        bool ICollection<GridFeature>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        int ICollection<GridFeature>.Count
        {
            get
            {
                // Counts entries, so duplicate features from repeated activation calls are each
                // counted.
                return features.Count;
            }
        }

        bool ICollection<GridFeature>.Contains(GridFeature f)
        {
            return features.Contains(f);
        }

        void ICollection<GridFeature>.CopyTo(GridFeature[] array, int arrayIndex)
        {
            // Follows List<T>.CopyTo, which throws when the target array has too little room from
            // arrayIndex onward.
            features.CopyTo(array, arrayIndex);
        }
        #endregion // IEnumerable<GridFeature>
    }
}
