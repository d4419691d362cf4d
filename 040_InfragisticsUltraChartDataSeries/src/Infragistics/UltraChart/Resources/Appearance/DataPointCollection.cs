using System;
using System.Collections;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the type-specific collections of data points that every series has. Adding or
	/// removing a point redraws the chart, unless SetNoUpdate(true) holds the updates back.
	/// </summary>
	public abstract class DataPointCollection : IProvideDataPoints, IProvideChartComponent, ICloneable
	{
		private ArrayList _List = new ArrayList();
		private IChartComponent _ChartComponent;
		private bool _NoUpdate;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected DataPointCollection(IChartComponent chartComponent)
		{
			this._ChartComponent = chartComponent;
		}

		/// <summary>
		/// The points, in order.
		/// </summary>
		protected ArrayList List
		{
			get { return this._List; }
		}

		/// <summary>
		/// The number of points.
		/// </summary>
		public int Count
		{
			get { return this._List.Count; }
		}

		object IProvideDataPoints.this[int index]
		{
			get { return this._List[index]; }
		}

		/// <summary>
		/// The chart component the points belong to.
		/// </summary>
		public IChartComponent ChartComponent
		{
			get { return this._ChartComponent; }
			set { this._ChartComponent = value; }
		}

		/// <summary>
		/// Appends a point; the type-specific Add methods call this.
		/// </summary>
		/// <returns>The index at which the point was added.</returns>
		protected int AddPoint(DataPointBase point)
		{
			int index = this._List.Add(point);
			this.Invalidate();
			return index;
		}

		/// <summary>
		/// Removes a point from the collection.
		/// </summary>
		public void Remove(DataPointBase point)
		{
			this._List.Remove(point);
			this.Invalidate();
		}

		/// <summary>
		/// While true, changes to the points do not redraw the chart.
		/// </summary>
		public void SetNoUpdate(bool noUpdate)
		{
			this._NoUpdate = noUpdate;
		}

		private void Invalidate()
		{
			if (!this._NoUpdate && this._ChartComponent != null)
				this._ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Copies the points into the array, from the given index on.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			this._List.CopyTo(array, index);
		}

		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		/// <summary>
		/// A copy of the collection with copies of its points.
		/// </summary>
		protected abstract DataPointCollection OnClone();

		/// <summary>
		/// Adds a new point of the collection's type and returns it.
		/// </summary>
		protected abstract object OnAddNew();
	}
}
