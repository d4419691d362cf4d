namespace Infragistics.UltraChart.Data.Series
{
    using System;
    using System.Collections;
    using Infragistics.UltraChart.Resources;
    using Infragistics.UltraChart.Resources.Appearance;

    /// <summary>
    /// A strongly typed collectoin of TreeMap DataPoints.
    /// </summary>
    public class TreeMapDataPointCollection : Infragistics.UltraChart.Data.Series.DataPointCollection
	{
		/// <summary>
		/// Orders tree map points by SizeValue, ascending; used by Sort.
		/// </summary>
		internal class ValueComparer : IComparer
		{
			int IComparer.Compare(object a, object b)
			{
				TreeMapDataPoint c = a as TreeMapDataPoint;
				TreeMapDataPoint d = b as TreeMapDataPoint;
				// Same reference, or both null, compares equal without reading SizeValue.
				if (c == d)
					return 0;

				if (c != null && d != null)
					return c.SizeValue.CompareTo(d.SizeValue);

				// A null or non-TreeMapDataPoint item compares equal to everything, so such items
				// do not have a fixed place after sorting.
				return 0;
			}
		}


        /// <summary>
        /// Copies all the points from the collecton to an array.
        /// </summary>
        /// <returns></returns>
        public virtual Infragistics.UltraChart.Resources.Appearance.TreeMapDataPoint[] ToArray()
        {
            // The array is sized from Count at call time; CopyTo fills it in list order.
            TreeMapDataPoint[] items = new TreeMapDataPoint[Count];
            this.CopyTo(items, 0);
            return items;
        }

        /// <summary>
        /// Adds a range of points to the collection.
        /// </summary>
        /// <param name="points"></param>
        public virtual void AddRange(TreeMapDataPoint[] points)
        {
            // Each point goes through Add, so it is registered the same way as a single add; a
            // null array throws before anything is added.
            foreach (TreeMapDataPoint p in points)
                Add(p);
        }

        /// <summary>
        /// Determines if this collection contains the specified TreeMapDataPoint.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public virtual bool Contains(TreeMapDataPoint point)
        {
            return List.Contains(point);
        }
			 

        /// <summary>
        /// Constructor
        /// </summary>
        public TreeMapDataPointCollection() : this(null)
        { }

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public TreeMapDataPointCollection( IChartComponent chartComponent ) : base( chartComponent )
		{ }


        #region Subscript

        /// <summary>
        /// Returns or sets a TreeMapDataPoint object that contains a data point element
        /// </summary>
        /// <param name="index">The zero-based index of the element retrieved. Value can be from 0 to list count - 1</param>
        /// <returns></returns>
        public TreeMapDataPoint this[int index] 
        {
            // An item that is not a TreeMapDataPoint reads back as null instead of throwing.
            get{ return this.List[index] as TreeMapDataPoint;}
            // Setting by index writes straight to the list and does not go through Add or
            // AddPoint.
            set{this.List[index] = value;}
        }
        #endregion //Subscript
		
        #region Add

        /// <summary>
        /// Adds a DataPoint object to collection
        /// </summary>
        /// <param name="point">A DataPoint object containing an appearance element to add to the collection.</param>
        /// <returns></returns>
        public new int Add(TreeMapDataPoint point)
        {
            // All typed adds go through the base AddPoint so the base collection keeps one entry
            // path.
            return this.AddPoint(point);
        }
        #endregion //Add
		
        #region Clone

        /// <summary>
        /// Clones this collection
        /// </summary>
        protected override Infragistics.UltraChart.Data.Series.DataPointCollection OnClone()
        {
            // The base clone hook returns the typed deep copy.
            return this.Clone();
        }

        /// <summary>
        /// Clones this collection
        /// </summary>
        public new TreeMapDataPointCollection Clone()
        {
            // The copy is built with no chart component; the caller must attach one if it is
            // needed.
            TreeMapDataPointCollection items = new TreeMapDataPointCollection();

            for (int i = 0; i < this.Count; i++)
                items.Add(this[i].Clone());

            return items;
        }
        #endregion //Clone
		
        #region OnAddNew

        /// <summary>
        /// Defines logic executing when a new item is added to a collection
        /// </summary>
        protected override object OnAddNew()
        {
            // Add returns the new index, which is used at once to return the point just added.
            return this[this.Add(new TreeMapDataPoint())];
        }
        #endregion //OnAddNew
		
        /// <summary>
        /// Sorts the collection
        /// </summary>
		public virtual void Sort()
		{
			// ArrayList.Sort is not stable, so points with equal SizeValue may change their
			// relative order.
			List.Sort(new ValueComparer());
		}

        /// <summary>
        /// Reverses the collection.
        /// </summary>
        public virtual void Reverse()
        {
            // Reversing after Sort gives descending SizeValue order.
            List.Reverse();
        }
	}
}
