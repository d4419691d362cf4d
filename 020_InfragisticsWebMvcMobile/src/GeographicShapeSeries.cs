namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Renders a geographic shape series with optional markers.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class GeographicShapeSeries<T> : GeographicShapeSeriesBase<T, GeographicShapeSeriesModel, GeographicShapeSeries<T>>
		where T : class
	{
		/// <summary>
		/// Gets or sets the HTML code object that uses data item in the data context to generate a dynamic marker based on universal binding syntax.
		/// </summary>
		/// <param name="markerTemplate"></param>
		/// <returns></returns>
		public GeographicShapeSeries<T> MarkerTemplate(string markerTemplate)
        {
			// Every setter writes into the shared model and returns this, so calls can be chained
			// in any order; a later call to the same setter overwrites the earlier value.
			this.Model.MarkerTemplate = markerTemplate;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating the built-in marker type for markers in the series.
		/// </summary>
		/// <param name="markerType"></param>
		/// <returns></returns>
		public GeographicShapeSeries<T> MarkerType(MarkerType markerType)
        {
			this.Model.MarkerType = markerType;
            return this;
        }
		/// <summary>
		/// Gets or sets the brush used to fill the markers.
		/// </summary>
		/// <param name="markerBrush"></param>
		/// <returns></returns>
		public GeographicShapeSeries<T> MarkerBrush(string markerBrush)
        {
			this.Model.MarkerBrush = markerBrush;
            return this;
        }
		/// <summary>
		/// Gets or sets the outline color of the rendered markers.
		/// </summary>
		/// <param name="markerOutline"></param>
		/// <returns></returns>
		public GeographicShapeSeries<T> MarkerOutline(string markerOutline)
        {
			this.Model.MarkerOutline = markerOutline;
            return this;
        }
		/// <summary>
		/// Gets or sets a value indicating the built-in marker collision avoidance strategy for markers in the series.
		/// </summary>
		/// <param name="markerCollisionAvoidance"></param>
		/// <returns></returns>
		public GeographicShapeSeries<T> MarkerCollisionAvoidance(CollisionAvoidanceType markerCollisionAvoidance)
        {
			this.Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
            return this;
        }
	}
}
