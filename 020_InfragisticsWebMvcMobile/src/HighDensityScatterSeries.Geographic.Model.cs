namespace Infragistics.Web.Mvc.Mobile
{
	#region GeographicHighDensityScatterSeriesModel

	/// <summary>
	/// Model for a geographic high density series
	/// </summary>
	public class GeographicHighDensityScatterSeriesModel : GeographicMapSeriesHostModel
	{
		/// <summary>
		/// Gets or sets the name of the function or property path that provides the data member for the IMarker.Latitude.
		/// </summary>
		public string LatitudeMemberPath
		{
			// Key names match the symbol series so the client reads latitude and longitude the
			// same way for both.
			get { return this.GetString("latitudeMemberPath"); }
			set { this.SetString("latitudeMemberPath", value); }
		}


		/// <summary>
		/// Gets or sets the name of the function or property path that provides the data member for the IMarker.Longitude.
		/// </summary>
		public string LongitudeMemberPath
		{
			get { return this.GetString("longitudeMemberPath"); }
			set { this.SetString("longitudeMemberPath", value); }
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
		/// Using square shape for the render tiles where cut off the map.
		/// </summary>
		public bool? UseSquareCutoffStyle
		{
			get { return this.GetBool("useSquareCutoffStyle"); }
			set { this.SetBool("useSquareCutoffStyle", value); }
		}

		/// <summary>
		/// Gets or sets the lower bound number of occurrences to use for color coding cell fill.
		/// </summary>
		public double? HeatMinimum
		{
			get { return this.GetDouble("heatMinimum"); }
			set { this.SetDouble("heatMinimum", value); }
		}

		/// <summary>
		/// Gets or sets the upper bound number of occurrences to use for color coding cell fill.
		/// </summary>
		public double? HeatMaximum
		{
			get { return this.GetDouble("heatMaximum"); }
			set { this.SetDouble("heatMaximum", value); }
		}		
	}

	#endregion // GeographicHighDensityScatterSeriesModel
}
