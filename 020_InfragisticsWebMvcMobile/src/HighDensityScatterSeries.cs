namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a <see cref="XYSeries{T}">XYSeries</see> optimized for rendering very large numbers of data points.
    /// </summary>    
    public class HighDensityScatterSeries<T> 
        : Series<T, HighDensityScatterSeriesModel, HighDensityScatterSeries<T>>
        where T : class
    {
        /// <summary>
        /// Sets the name of the X Axis that applies to the series.
        /// </summary>
		/// <param name="xAxis"></param>
        /// <returns></returns>
        public HighDensityScatterSeries<T> XAxis(string xAxis)
        {
			// The axis is referenced by name, so the value must match the Name of an axis defined
			// on the same chart.
			this.Model.XAxis = xAxis;
            return this;
        }

        /// <summary>
		/// Sets the name of the Y Axis that applies to the series.
        /// </summary>
		/// <param name="yAxis"></param>
        /// <returns></returns>
        public HighDensityScatterSeries<T> YAxis(string yAxis)
        {
			this.Model.YAxis = yAxis;
            return this;
        }

		/// <summary>
		/// Sets the name of the function or property path that provides the X member for the series.
		/// </summary>
		/// <param name="xMemberPath"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> XMemberPath(string xMemberPath)
        {
			this.Model.XMemberPath = xMemberPath;
            return this;
        }

		/// <summary>
		/// Sets the name of the function or property path that provides the Y member for the series.
		/// </summary>
		/// <param name="yMemberPath"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> YMemberPath(string yMemberPath)
        {
			this.Model.YMemberPath = yMemberPath;
            return this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use brute force to compute the exact number of occurrences within aggregation pixel from its point extent.
		/// </summary>
		/// <param name="useBruteForce"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> UseBruteForce(bool useBruteForce)
        {
			// Trades speed for exact counts; with progressive loading both affect how long
			// rendering takes on large data.
			this.Model.UseBruteForce = useBruteForce;
            return this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use progressive loading technique to iterate over the data item asynchronously
		/// </summary>
		/// <param name="progressiveLoad"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> ProgressiveLoad(bool progressiveLoad)
        {
			this.Model.ProgressiveLoad = progressiveLoad;
            return this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether the mouse over functionality is enabled on the series.
		/// </summary>
		/// <param name="mouseOverEnabled"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> MouseOverEnabled(bool mouseOverEnabled)
        {
			this.Model.MouseOverEnabled = mouseOverEnabled;
            return this;
        }

		/// <summary>
		/// Specifies the lower bound number of occurrences to use for color coding cell fill.
		/// </summary>
		/// <param name="heatMinimum"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> HeatMinimum(double heatMinimum)
        {
			// HeatMinimum and HeatMaximum bound the colour scale; no check here keeps the minimum
			// below the maximum.
			this.Model.HeatMinimum = heatMinimum;
            return this;
        }

		/// <summary>
		/// Specifies the upper bound number of occurrences to use for color coding cell fill.
		/// </summary>
		/// <param name="heatMaximum"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> HeatMaximum(double heatMaximum)
        {
			this.Model.HeatMaximum = heatMaximum;
            return this;
        }

		/// <summary>
		/// Gets or sets the point extent used for calculation of occurrence in HighDensityScatterSeries.
		/// </summary>
		/// <param name="pointExtent"></param>
		/// <returns></returns>
		public HighDensityScatterSeries<T> PointExtent(int pointExtent)
        {
			// Point extent is an integer pixel radius used when counting occurrences per
			// aggregation pixel.
			this.Model.PointExtent = pointExtent;
            return this;
        }			
    }
}
