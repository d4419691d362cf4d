namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a geographic shape series
	/// </summary>
	public class GeographicShapeSeriesModel : GeographicShapeSeriesBaseModel
	{
		/// <summary>
        /// Gets or sets the HTML code object that uses data item in the data context to generate a dynamic marker based on universal binding syntax.
        /// </summary>
        public string MarkerTemplate 
		{
			// Stored as a JavaScript literal rather than a quoted string, so the template text is
			// emitted into the client script unquoted and must be valid script.
			get { return this.GetJSLiteral("markerTemplate"); }			
			set { this.SetJSLiteral("markerTemplate", value); }
		}

        /// <summary>
		/// Gets or sets the built-in marker type for markers in the series
        /// </summary>
        public MarkerType? MarkerType
        {
            get { return this.GetStringEnum<MarkerType>("markerType"); }
            // The enum is written in camel case because the client widget expects option values in
            // that form; reading uses the non-camelized lookup.
            set { this.SetCamelizedStringEnum<MarkerType>("markerType", value); }
        }

		/// <summary>
		/// Gets or sets the brush used to fill the markers
		/// </summary>
		public string MarkerBrush
		{
			get { return this.GetString("markerBrush"); }
			set { this.SetString("markerBrush", value); }
		}

        /// <summary>
        /// Gets or sets the outline coloring of the marker
        /// </summary>
        public string MarkerOutline
        {
            get { return this.GetString("markerOutline"); }
            set { this.SetString("markerOutline", value); }
        }
        	
		/// <summary>
		/// Gets or sets the built-in marker collision avoidance strategy for markers in the series
		/// </summary>
		public CollisionAvoidanceType? MarkerCollisionAvoidance
		{
			// Nullable so an unset value leaves the option out and the client default applies.
			get { return this.GetStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance"); }
			set { this.SetCamelizedStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance", value); }
		}
	}
}
