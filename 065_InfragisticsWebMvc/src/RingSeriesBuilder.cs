using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc 
{
	/// <summary>
	/// Represents the RingSeriesBuilder.
	/// </summary>
	public class RingSeriesBuilder<T> where T : class
	{
		/// <summary>
		/// Series models are kept in the order the Ring and HierarchicalRing methods are called.
		/// </summary>
		private List<RingSeriesBaseModel> _series = new List<RingSeriesBaseModel>();

		/// <summary>
		/// Gets the <see cref="List&lt;RingSeriesBaseModel&gt;" /> containing all the 
		/// current <see cref="RingSeriesBaseModel" /> objects associated with the chart.
		/// </summary>
		public List<RingSeriesBaseModel> Series
		{
			get
			{
				return this._series;
			}
		}

		private TSeries WithType<TSeries, J>(string name) where TSeries : RingSeriesBaseBase<J>, new()
		{
			TSeries newSeries = new TSeries();
			// The model is registered as soon as the series is created, so later fluent calls on
			// the returned series change the same registered model.
			this._series.Add(newSeries.SeriesModel);
			// The name is set after the model is added; this is safe because the list holds the
			// same reference.
			newSeries.SeriesModel.Name = name;
			return newSeries;
		}

		/// <summary>
		/// Creates a donut-shaped series for the igDoughnutChart.
		/// </summary>
		/// <param name="name">The name of the series.</param>
		/// <param name="dataSource">The datasource for the series. Can be a local IEnumerable data type, or an IQueryable retrieved from a DataContext.</param>
		/// <typeparam name="J">Type parameter of the queryable data source.</typeparam>
		/// <returns>The newly instantiated donut-based <see cref="RingSeries{J}"/>.</returns>
		public RingSeries<J> Ring<J> (string name, System.Linq.IQueryable<J> dataSource) where J : class {
			var series = WithType<RingSeries<J>, J>(name);
			// This overload carries its own data source, with element type J, which may differ
			// from the builder's T.
			series.Model.DataSource = dataSource;
			return series;
		}

		/// <summary>
		/// Gets or sets the definition of a donut series to be added to a donut chart. 
		/// </summary>
		public RingSeries<T> Ring(string name)
		{
			// No data source is set here; the series uses T as its element type.
			return WithType<RingSeries<T>, T>(name);
		}


		/// <summary>
		/// Creates a hierarchical donut-shaped series for the igDoughnutChart.
		/// </summary>
		/// <param name="name">The name of the series.</param>
		/// <param name="dataSource">The datasource for the series. Can be a local IEnumerable data type, or an IQueryable retrieved from a DataContext.</param>
		/// <typeparam name="J">Type parameter of the queryable data source.</typeparam>
		/// <returns>The newly instantiated donut-based <see cref="HierarchicalRingSeries{J}"/>.</returns>
		public HierarchicalRingSeries<J> HierarchicalRing<J>(string name, System.Linq.IQueryable<J> dataSource) where J : class
		{
			var series = WithType<HierarchicalRingSeries<J>, J>(name);
			// This overload carries its own data source, with element type J, which may differ
			// from the builder's T.
			series.Model.DataSource = dataSource;
			return series;
		}

		/// <summary>
		/// Gets or sets the definition of a donut series to be added to a donut chart. 
		/// </summary>
		public HierarchicalRingSeries<T> HierarchicalRing(string name)
		{
			// No data source is set here; the series uses T as its element type.
			return WithType<HierarchicalRingSeries<T>, T>(name);
		}
	}
}
