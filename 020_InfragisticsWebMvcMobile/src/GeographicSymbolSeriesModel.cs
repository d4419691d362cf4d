using System.Web;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for the symbol series
	/// </summary>
	public class GeographicSymbolSeriesModel : GeographicMapSeriesHostModel
	{
		/// <summary>
		/// Gets or sets the geographic latitude for the markers
		/// </summary>
		public string LatitudeMemberPath
		{
			get { return GetString("latitudeMemberPath"); }
			set { SetString("latitudeMemberPath", value); }
		}

        /// <summary>
        /// Gets or sets the geographic longitude for the markers
        /// </summary>
        public string LongitudeMemberPath
        {
            get { return GetString("longitudeMemberPath"); }
            set { SetString("longitudeMemberPath", value); }
        }
        
        /// <summary>
        /// Gets or sets the HTML code object that uses data item in the data context to generate a dynamic marker based on universal binding syntax.
        /// </summary>
        public string MarkerTemplate 
		{
			// Same JavaScript literal storage as the shape series: the template is written into
			// the script without quoting.
			get { return this.GetJSLiteral("markerTemplate"); }			
			set { this.SetJSLiteral("markerTemplate", value); }
		}

        /// <summary>
		/// Gets or sets the built-in marker type for markers in the series
        /// </summary>
        public MarkerType? MarkerType
        {
            get { return this.GetStringEnum<MarkerType>("markerType"); }
            set { this.SetCamelizedStringEnum<MarkerType>("markerType", value); }
        }
        
        /// <summary>
        /// Gets or sets the built-in marker collision avoidance strategy for markers in the series
        /// </summary>
        public CollisionAvoidanceType? MarkerCollisionAvoidance
        {
            get { return this.GetStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance"); }
            set { this.SetCamelizedStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance", value); }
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
		/// Gets or sets a maximum number of markers to be displayed within a single tile of geographic map series.
		/// </summary>
		public int? MaximumMarkers
		{
			// Nullable int so that an unset limit is omitted and the client default applies.
			get { return this.GetInt("maximumMarkers"); }
			set { this.SetInt("maximumMarkers", value); }
		}
	}
}
