using System;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Used to create a type-specific collection of data points.  Every series has one of these associated with it.
	/// </summary>
	public class XYDataPointCollection : DataPointCollection
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public XYDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYDataPointCollection(IChartComponent component) : base(component)
		{
		}
		#endregion Constructors
		
		#region Type-Specific Implementation

		/// <summary>
		/// Indexer.
		/// </summary>
		public XYDataPoint this[int index] { get => this.List[index] as XYDataPoint; set => this.List[index] = value; }

		/// <summary>
		/// Method for adding point objects of this type to the collection.
		/// </summary>
		/// <param name="point">A point object.</param>
		/// <returns>The index at which the object was added.</returns>
		public int Add(XYDataPoint point)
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
		/// This will clone this collection of Data Points
		/// </summary>
		/// <returns></returns>
		public XYDataPointCollection Clone()
		{
			XYDataPointCollection clon = new XYDataPointCollection();
			for (int i = 0; i < this.Count; i++)
			{
				// Points are cloned one by one, so edits on the copy leave the source points
				// unchanged; the copy has no chart component.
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
			// The index returned by Add locates the freshly created point so the same instance is
			// returned.
			return this[this.Add(new XYDataPoint())];
		}
		#endregion Type-Specific Implementation
	}

}
