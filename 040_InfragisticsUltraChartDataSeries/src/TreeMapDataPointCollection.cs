using System;

using System.Collections;


using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Data.Types;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Settings;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of TreeMapDataPoint objects associated with this series.
	/// </summary>
	public class TreeMapDataPointCollection : DataPointCollection
	{
		#region ToArray
		/// <summary>
		/// Converts the DataPointCollection into an array
		/// </summary>
		/// <returns>An array of TreeMapDataPoint objects</returns>
		public virtual TreeMapDataPoint[] ToArray()
		{
			// Sized from Count at call time; later changes to the collection do not reach the
			// returned array.
			TreeMapDataPoint[] charr = new TreeMapDataPoint[this.Count];
			this.CopyTo(charr, 0);
			return charr;
		}
		#endregion ToArray
		#region AddRange
		/// <summary>
		/// Appends the entire contents of the given array to this collection
		/// </summary>
		/// <param name="points">An array of TreeMapDataPoint objects</param>
		public virtual void AddRange(TreeMapDataPoint[] points)
		{
			// Each point goes through Add, so a null array throws before anything is added, while
			// a partial failure leaves earlier points in place.
			foreach (TreeMapDataPoint dp in points)
			{
				this.Add(dp);
			}
		}
		#endregion AddRange
		#region Contains
		/// <summary>
		/// Indicates if the given TreeMapDataPoint object exists in the collection.
		/// </summary>
		/// <param name="point">A TreeMapDataPoint object</param>
		/// <returns>True if the collection contains the given item; False otherwise.</returns>
		public virtual bool Contains(TreeMapDataPoint point) { return this.List.Contains(point); }
		#endregion Contains


		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public TreeMapDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TreeMapDataPointCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion Constructor

		#region Type-Specific Implementation

		/// <summary>
		/// Indexer.
		/// </summary>
		public TreeMapDataPoint this[int index] { get => this.List[index] as TreeMapDataPoint; set => this.List[index] = value; }

		/// <summary>
		/// Adds a TreeMapDataPoint to the collection.
		/// </summary>
		/// <param name="point">A TreeMapDataPoint object.</param>
		/// <returns>The index position where it was added.</returns>
		public int Add(TreeMapDataPoint point)
		{
			return this.AddPoint(point);
		}

		/// <summary>
		/// Implementation of abstract method from base class
		/// </summary>
		/// <returns></returns>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// This will clone this collection of TreeMapDataPoints
		/// </summary>
		/// <returns></returns>
		public TreeMapDataPointCollection Clone()
		{
			TreeMapDataPointCollection clon = new TreeMapDataPointCollection();

			for (int i = 0; i < this.Count; i++)
			{
				// Each point is cloned, so the copy shares no point objects with this collection;
				// the new collection gets no chart component.
				clon.Add(this[i].Clone());
			}

			return clon;
		}

		/// <summary>
		/// Implementation of abstract method from base class
		/// </summary>
		/// <returns></returns>
		protected override object OnAddNew()
		{
			// Add returns the index of the new point, so the indexer yields the same instance just
			// appended.
			return this[this.Add(new TreeMapDataPoint())];
		}
		#endregion Type-Specific Implementation

		#region Sort

		/// <summary>
		/// Sorts the TreeMapDataPoints in ascending order by their SizeValue.
		/// </summary>
		public virtual void Sort()
		{
			// The sort runs on the underlying list directly rather than through Add, with
			// ascending SizeValue order.
			this.List.Sort(new ValueComparer());
		}

		/// <summary>
		/// Reverses the order of this collection.
		/// </summary>
		public virtual void Reverse()
		{
			this.List.Reverse();
		}

		/// <summary>
		/// An IComparer implementation used to sort a TreeMapDataPointCollection.
		/// </summary>
		internal class ValueComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object a, object b)
			{
				TreeMapDataPoint dataPointA = a as TreeMapDataPoint;
				TreeMapDataPoint dataPointB = b as TreeMapDataPoint;

				// Same reference, or both null, compares equal.
				if (dataPointA == dataPointB)
					return 0;

				if (dataPointA != null && dataPointB != null)
				{
					int result = dataPointA.SizeValue.CompareTo(dataPointB.SizeValue);
					return result;
				}

				// A null or non-TreeMapDataPoint entry compares equal to anything, so such items
				// keep no defined position in the sort.
				return 0;
			}

			#endregion
		}

		#endregion Sort
	}
}
