using System;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A collection of XYZDataPoint datapoints.
	/// </summary>
	public class XYZDataPointCollection : DataPointCollection
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZDataPointCollection(IChartComponent component) : base(component)
		{
		}
		#endregion Constructors
		
		#region Type-Specific Implementation

		/// <summary>
		/// Indexer.
		/// </summary>
		public XYZDataPoint this[int index] { get => this.List[index] as XYZDataPoint; set => this.List[index] = value; }

		/// <summary>
		/// Method for adding point objects of this type to the collection.
		/// </summary>
		/// <param name="point">A point object.</param>
		/// <returns>The index at which the object was added.</returns>
		public int Add(XYZDataPoint point)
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
        /// This will clone this collection of XYZValues
        /// </summary>
        /// <returns></returns>
        public XYZDataPointCollection Clone()
        {
            XYZDataPointCollection clon = new XYZDataPointCollection();

            for (int i = 0; i < this.Count; i++)
            {
                // Cloned through ICloneable and cast back; a clone that is not an XYZDataPoint is
                // added as null.
                clon.Add(((ICloneable)this[i]).Clone() as XYZDataPoint);
            }

            return clon;
        }

        /// <summary>
        /// Implementation of abstract method from base class
        /// </summary>
        /// <returns></returns>
        protected override object OnAddNew()
        {
            // Add returns the insertion index, which the indexer uses to hand back the new point.
            return this[this.Add(new XYZDataPoint())];
        }
		#endregion Type-Specific Implementation
	}

}
