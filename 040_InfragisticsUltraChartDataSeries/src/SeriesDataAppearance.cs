using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Base of the column bindings of a series: the data source the mapped columns are read from.
	/// </summary>
	public abstract class SeriesDataAppearance
	{
		private IChartComponent _ChartComponent;
		private object _DataSource;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected SeriesDataAppearance(IChartComponent chartComponent)
		{
			this._ChartComponent = chartComponent;
		}

		/// <summary>
		/// The chart component the series belongs to.
		/// </summary>
		protected IChartComponent ChartComponent
		{
			get { return this._ChartComponent; }
		}

		/// <summary>
		/// The data source of the series (a DataTable is watched for changes by SeriesBase).
		/// </summary>
		public object DataSource
		{
			get { return this._DataSource; }
			set { this._DataSource = value; }
		}
	}
}
