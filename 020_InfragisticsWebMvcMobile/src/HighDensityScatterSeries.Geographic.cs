namespace Infragistics.Web.Mvc.Mobile
{
	#region GeographicHighDensityScatterSeries

	/// <summary>
	/// Represents a GeographicMapSeries optimized for rendering very large quantities of data points
	/// </summary>
	public class GeographicHighDensityScatterSeries<T> 
		: GeographicMapSeriesHost<T, GeographicHighDensityScatterSeriesModel, GeographicHighDensityScatterSeries<T>>
        where T : class
	{
		/// <summary>
		/// Sets the name of the function or property path that provides the data member for the IMarker.Latitude.
		/// </summary>
		/// <param name="latitudeMemberPath"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> LatitudeMemberPath(string latitudeMemberPath)
        {
			// Unlike the symbol series, no lambda overloads exist here, so member paths must be
			// given as strings.
			this.Model.LatitudeMemberPath = latitudeMemberPath;
            return this;
        }
		/// <summary>
		/// Sets the name of the function or property path that provides the data member for the IMarker.Longitude.
		/// </summary>
		/// <param name="longitudeMemberPath"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> LongitudeMemberPath(string longitudeMemberPath)
        {
			this.Model.LongitudeMemberPath = longitudeMemberPath;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use brute force to compute the exact number of occurrences within aggregation pixel from its point extent.
		/// </summary>
		/// <param name="useBruteForce"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> UseBruteForce(bool useBruteForce)
        {
			this.Model.UseBruteForce = useBruteForce;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use progressive loading technique to iterate over the data item asynchronously
		/// </summary>
		/// <param name="progressiveLoad"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> ProgressiveLoad(bool progressiveLoad)
        {
			this.Model.ProgressiveLoad = progressiveLoad;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating whether the mouse over functionality is enabled on the series.
		/// </summary>
		/// <param name="mouseOverEnabled"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> MouseOverEnabled(bool mouseOverEnabled)
        {
			this.Model.MouseOverEnabled = mouseOverEnabled;
            return this;
        }
		/// <summary>
		/// Using square shape for the render tiles where cut off the map.
		/// </summary>
		/// <param name="useSquareCutoffStyle"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> UseSquareCutoffStyle(bool useSquareCutoffStyle)
        {
			// Only affects the shape of render tiles cut off at the map edge.
			this.Model.UseSquareCutoffStyle = useSquareCutoffStyle;
            return this;
        }
		/// <summary>
		/// Gets or sets the lower bound number of occurrences to use for color coding cell fill.
		/// </summary>
		/// <param name="heatMinimum"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> HeatMinimum(double heatMinimum)
        {
			this.Model.HeatMinimum = heatMinimum;
            return this;
        }
		/// <summary>
		/// Gets or sets the upper bound number of occurrences to use for color coding cell fill.
		/// </summary>
		/// <param name="heatMaximum"></param>
		/// <returns></returns>
		public GeographicHighDensityScatterSeries<T> HeatMaximum(double heatMaximum)
        {
			this.Model.HeatMaximum = heatMaximum;
            return this;
        }		
	}

	#endregion // GeographicHighDensityScatterSeries
}
