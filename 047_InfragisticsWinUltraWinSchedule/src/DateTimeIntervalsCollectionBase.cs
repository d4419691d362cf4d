using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A base collection class for DateTimeInterval instances
    /// </summary>
    [Serializable]
    public class DateTimeIntervalsCollectionBase : SubObjectsCollectionBase, IEnumerable<DateTimeInterval>
    {
        #region Private Members

		private ITimelineControl timelineControl;

        /// <summary>
        /// List that contains the DateTimeIntervals for this instance.
        /// </summary>
        protected List<DateTimeInterval> theList;

        private bool sortDirty;

        #endregion Private Members

        #region Constructor

        internal DateTimeIntervalsCollectionBase() : base()
        {
        }

		/// <summary>
		/// Initializes a new instance of the DateTimeIntervalsCollectionBase class with the specified timeline control.
		/// </summary>
		internal DateTimeIntervalsCollectionBase(ITimelineControl timelineControl) : base()
        {
			this.timelineControl = timelineControl;
        }

        #endregion Constructor

        #region Props
		
		/// <summary>
		/// Gets the Control associated with the timeline control of this collection.
		/// </summary>
		internal UltraScheduleControlBase Control
		{
			get { return this.timelineControl.Control; }
		}


		#endregion

        #region Base Class Overrides

        #region InitialCapacity
        /// <summary>
        /// Returns the initial capacity of the internal hashtable
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return 4;
            }
        }
		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
        /// Returns true since all the intervals of this collection are created by the schedule
        /// and you cannot add/remove them yourself.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        #endregion IsReadOnly

		# region IndexOf

		/// <summary>
        /// Returns the index of the specified object (which must be an instance of
        /// type DateTimeInterval)
        /// </summary>
        /// <param name="obj">Object to find.</param>
        /// <returns>Index of the object.</returns>
        public override int IndexOf(object obj)
        {
            // An argument that is not a DateTimeInterval becomes null through "as" and so yields
            // -1 instead of throwing.
            return this.IndexOf(obj as DateTimeInterval);
        }

		#endregion IndexOf

		#endregion Base Class Overrides

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified object
		/// </summary>
		/// <param name="dateTimeInterval">Object to find.</param>
		/// <returns>Index of the object.</returns>
		public int IndexOf(DateTimeInterval dateTimeInterval)
		{
			if (null == dateTimeInterval)
			{
				return -1;
			}

			// Matches by the interval's equality, and returns the first match when duplicates
			// exist.
			return this.InternalList.IndexOf(dateTimeInterval);
		}

		#endregion IndexOf

		#region Contains

		/// <summary>
		/// Determines whether the collection contains the specified dateTimeInterval
		/// </summary>
		/// <param name="dateTimeInterval">The DateTimeInterval to check for</param>
		/// <returns>True if the collection contains this instance, False otherwise</returns>
		public bool Contains(DateTimeInterval dateTimeInterval)
		{
			return null != dateTimeInterval && this.InternalList.Contains(dateTimeInterval);
		}

		#endregion Contains

        #region Indexer

		/// <summary>
        /// DateTimeInterval at the specified index.
        /// </summary>
        public DateTimeInterval this[int index]
        {
            get
            {
				this.VerifyCollection();
				
                return this.InternalList[index];
            }
        }

        #endregion Indexer

        #region InternalList

        /// <summary>
        /// Returns an internal instance of the list that contains the DateTimeInterval for this instance.
        /// </summary>
        protected List<DateTimeInterval> InternalList
        {
            get
            {
                // Created on first access, so a collection that was never filled still answers
                // Count as 0 and IndexOf as -1.
                if (this.theList == null)
                    this.theList = new List<DateTimeInterval>();

                return this.theList;
            }
        }

        #endregion InternalList

        #region All

        /// <summary>
        /// Returns an array of all the DateTimeIntervals contained in this collection
        /// </summary>
        public override object[] All
        {
            get
            {
                // Does not call VerifyCollection, so the array may be in insertion order rather
                // than sorted order.
                object[] array = this.InternalList.ToArray();
                return array;
            }
            set
            {
                // Setting All is rejected because the schedule alone fills this collection,
                // matching IsReadOnly.
                throw new NotSupportedException();
            }
        }
        #endregion All

        #region Count

        /// <summary>
        /// Returns the number of intervals in the collection
        /// </summary>
        public override int Count
        {
            get
            {
				this.VerifyCollection();
                return this.InternalList.Count;
            }
        }

		#endregion //Count

		#region GetItem

        /// <summary>
        /// Returns the DateTimeInterval at the specified index
        /// </summary>
        /// <param name="index">Index in collection</param>
        /// <returns>The DateTimeInterval at the specified index</returns>
        public override object GetItem(int index)
        {
			this.VerifyCollection();
			
            return this.InternalList[index];
        }
		
		#endregion GetItem

		#region VerifyCollection
		/// <summary>
		/// Called before every indexed read, Count and enumeration, so callers see the order only
		/// after DirtySort has flagged a change. Sorting is always Descending here, which reverses
		/// the intervals' own order; the resolution and insertion-order tie-breaks stay ascending.
		/// </summary>
		private void VerifyCollection()
		{
			if (this.sortDirty)
			{
				this.Sort(System.Windows.Forms.SortOrder.Descending);
				this.sortDirty = false;
			}
		}

		#endregion VerifyCollection

		#region Sort

		internal void Sort(System.Windows.Forms.SortOrder sortOrder)
		{
			// List.Sort is not stable, so the comparer itself supplies the final tie-break rather
			// than relying on the sort to keep equal items in place. A copy is sorted, so the
			// indexes the comparer reads stay those of the unsorted list.
			List<DateTimeInterval> sorted = new List<DateTimeInterval>(this.InternalList);
			sorted.Sort(new DateTimeIntervalComparer(this, sortOrder));
			this.theList = sorted;
		}

		#region DateTimeIntervalComparer

		internal class DateTimeIntervalComparer : IComparer<DateTimeInterval>
		{
			private System.Windows.Forms.SortOrder sortOrder;
			private DateTimeIntervalsCollectionBase collection;

			internal DateTimeIntervalComparer(DateTimeIntervalsCollectionBase collection, System.Windows.Forms.SortOrder sortOrder)
			{
				this.collection = collection;
				this.sortOrder = sortOrder;
			}

			/// <summary>
			/// Keys in order: the interval's own CompareTo, then TimeScaleResolution, then position
			/// in the collection. Only the first key is multiplied by the sign, so the tie-breaks
			/// keep the smaller resolution and the earlier item first in either direction.
			/// </summary>
			int IComparer<DateTimeInterval>.Compare(DateTimeInterval x, DateTimeInterval y)
			{
				// SortOrder.None makes every pair equal, which leaves the sort free to produce any
				// order.
				if (this.sortOrder == System.Windows.Forms.SortOrder.None)
					return 0;

				// A null on either side counts as equal to anything; the collection does not
				// reject nulls on add.
				if (x == null || y == null)
					return 0;

				// Casting to the interface calls DateTimeInterval's own IComparable
				// implementation, which decides the primary order.
				IComparable<DateTimeInterval> holder = x;

				// Ascending gives +1 and anything else gives -1. For example, x before y by start
				// with Descending becomes -1 * -1 = 1, so x moves after y.
				int sign = this.sortOrder == System.Windows.Forms.SortOrder.Ascending ? 1 : -1;

				int result = holder.CompareTo(y) * sign;

				// if 2 activities have the same start + finish datetimes, we need to show the activity with the smaller timeline resolution.
				if (result == 0)
				{
					// The enum values are compared as integers, so the order follows the numeric
					// values of the TimeScaleResolution members, not their names.
					int xResolution = (int)x.TimeScaleResolution;
					int yResolution = (int)y.TimeScaleResolution;
					if (xResolution != yResolution)
						result = xResolution.CompareTo(yResolution);
				}

				// if 2 activities have the same start + finish datetimes, and the same timeline resolution, 
				// we need to ensure that the activity that was created first is first, and this is achieved 
				// by comparing the indexes in the list
				if (result == 0)
				{
					// compare the activity creation sequence 
					int x_collectionIndex = this.collection.IndexOf(x);
					// These indexes are read from the list as it was before this sort.
					int y_collectionIndex = this.collection.IndexOf(y);
					result = x_collectionIndex.CompareTo(y_collectionIndex);
				}


				// The sign was applied to the first key alone, so the tie-breaks are not flipped.
				return result;
			}
		}

		#endregion DateTimeIntervalComparer 

		#endregion Sort

		#region DirtySort

		/// <summary>
		/// This only raises the flag. The actual sort runs lazily on the next read through
		/// VerifyCollection.
		/// </summary>
		internal void DirtySort()
		{
			this.sortDirty = true;
		}

        #endregion DirtySort

		#region InternalAdd

		/// <summary>
		/// Appends without sorting, so the new item's index is its place in the creation order used
		/// by the tie-break. Call DirtySort afterwards if readers need the sorted order.
		/// </summary>
		internal void InternalAdd(DateTimeInterval item)
		{
			this.InternalList.Add(item);
		}

		#endregion InternalAdd

		#region ClearCollection

		internal void ClearCollection()
		{
			this.InternalList.Clear();
		}

		#endregion ClearCollection

		#region IEnumerable<DateTimeInterval> Members

		/// <summary>Walks the intervals in their order (the base walks a list this collection does not fill).</summary>
		public new System.Collections.IEnumerator GetEnumerator()
		{
			return ((IEnumerable<DateTimeInterval>)this).GetEnumerator();
		}

		IEnumerator<DateTimeInterval> IEnumerable<DateTimeInterval>.GetEnumerator()
		{
			this.VerifyCollection();
			// The list is sorted first, then iterated directly, so changing the list during
			// enumeration throws from List's enumerator.
			foreach (DateTimeInterval item in this.InternalList)
				yield return item;
		}

		#endregion IEnumerable<DateTimeInterval> Members
	}
}
