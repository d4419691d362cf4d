namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// The base series model for the horizontal range category series.
	/// </summary>
	public abstract class HorizontalRangeCategorySeriesModel : RangeCategorySeriesModel
	{
		/// <summary>
		/// Gets or sets the name of the X Axis that applies to the series.
		/// </summary>
		public string XAxis
		{
			// Horizontal range series place categories and values on named X and Y axes held as
			// strings.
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
	}
}
