namespace Infragistics.Web.Mvc {
	/// <summary>
	/// Defines the series for the igDoughnutChart.
	/// </summary>
	public abstract class RingSeriesBaseBase<T> {
		/// <summary>
		/// Gets the SeriesModel used by the series.
		/// </summary>
		public abstract RingSeriesBaseModel SeriesModel { get; }
	}
}
