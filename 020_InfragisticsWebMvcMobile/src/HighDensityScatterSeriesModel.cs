namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Model for the High Density Scatter Series.
    /// </summary>
    public class HighDensityScatterSeriesModel : SeriesModel
    {
        /// <summary>
        /// Gets or sets the name of the X Axis that applies to the series.
        /// </summary>
        public string XAxis
        {
            // Names rather than axis objects are stored, linking series to axes only at render
            // time in the browser.
            get { return this.GetString("xAxis"); }
            set { this.SetString("xAxis", value); }
        }

        /// <summary>
        /// Gets or sets the name of the Y Axis that applies to the series.
        /// </summary>
        public string YAxis
        {
            get { return this.GetString("yAxis"); }
            set { this.SetString("yAxis", value); }
        }


		/// <summary>
		/// Gets or sets the name of the function or property path that provides the X member for the series.
		/// </summary>
		public string XMemberPath
		{
			get { return this.GetString("xMemberPath"); }
			set { this.SetString("xMemberPath", value); }
		}


		/// <summary>
		/// Gets or sets the name of the function or property path that provides the Y member for the series.
		/// </summary>
		public string YMemberPath
		{
			get { return this.GetString("yMemberPath"); }
			set { this.SetString("yMemberPath", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use brute force to compute the exact number of occurrences within aggregation pixel from its point extent.
		/// </summary>
		public bool? UseBruteForce
		{
			get { return this.GetBool("useBruteForce"); }
			set { this.SetBool("useBruteForce", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the implementation will use progressive loading technique to iterate over the data item asynchronously
		/// </summary>
		public bool? ProgressiveLoad
		{
			get { return this.GetBool("progressiveLoad"); }
			set { this.SetBool("progressiveLoad", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mouse over functionality is enabled on the series.
		/// </summary>
		public bool? MouseOverEnabled
		{
			get { return this.GetBool("mouseOverEnabled"); }
			set { this.SetBool("mouseOverEnabled", value); }
		}		

		/// <summary>
		/// Specifies the lower bound number of occurrences to use for color coding cell fill.
		/// </summary>
		public double? HeatMinimum
		{
			// Doubles allow fractional bounds even though they describe occurrence counts.
			get { return this.GetDouble("heatMinimum"); }
			set { this.SetDouble("heatMinimum", value); }
		}

		/// <summary>
		/// Specifies the upper bound number of occurrences to use for color coding cell fill.
		/// </summary>
		public double? HeatMaximum
		{
			get { return this.GetDouble("heatMaximum"); }
			set { this.SetDouble("heatMaximum", value); }
		}

		/// <summary>
		/// Gets or sets the point extent used for calculation of occurrence in HighDensityScatterSeries.
		/// </summary>
		public int? PointExtent
		{
			get { return this.GetInt("pointExtent"); }
			set { this.SetInt("pointExtent", value); }
		}				
    }
}
