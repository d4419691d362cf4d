using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines geographic proportional symbol series model.
    /// </summary>
    public class GeographicProportionalSymbolSeriesModel : GeographicMapSeriesHostModel
    {
        /// <summary>
        /// Gets or sets he name of the column from the source the series uses to get latitudes.
        /// </summary>
        public string LatitudeMemberPath
        {
            get
            {
                return GetString("latitudeMemberPath");
            }

            set
            {
                SetString("latitudeMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the column from the source the series uses to get longitudes.
        /// </summary>
        public string LongitudeMemberPath
        {
            get
            {
                return GetString("longitudeMemberPath");
            }

            set
            {
                SetString("longitudeMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the shape of the markers. The default is Circle.
        /// </summary>
        public Infragistics.Web.Mvc.MarkerType? MarkerType
        {
            get
            {
                // Reads the stored string back as the enum; null when the marker type was never
                // set.
                return this.GetStringEnum<MarkerType>("markerType");
            }

            set
            {
                // Stored in camelized string form under "markerType".
                this.SetCamelizedStringEnum<MarkerType>("markerType", value);
            }
        }

        /// <summary>
        /// Gets or sets a CSS color directive that describes the color markers will be filled with.
        /// </summary>
        public string MarkerBrush
        {
            get
            {
                // Read back as a JavaScript literal rather than as a plain string.
                return GetJSLiteral("markerBrush");
            }

            set
            {
                // SetBrush accepts both a colour string and brush JSON from the Brush overload.
                SetBrush("markerBrush", value);
            }
        }

        /// <summary>
        /// Gets or sets a CSS color directive that describes the color markers will be outlined with.
        /// </summary>
        public string MarkerOutline
        {
            get
            {
                // Read back as a JavaScript literal rather than as a plain string.
                return GetJSLiteral("markerOutline");
            }

            set
            {
                // SetBrush accepts both a colour string and brush JSON from the Brush overload.
                SetBrush("markerOutline", value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum amount of markers to show in this pin series at a time. By default no maximum is enforced.
        /// </summary>
        public int? MaximumMarkers
        {
            get
            {
                // Null means the option was never set.
                return GetInt("maximumMarkers");
            }

            set
            {
                SetInt("maximumMarkers", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the column in the source that will be used to determine the size of markers.
        /// </summary>
        public string RadiusMemberPath
        {
            get
            {
                return GetString("radiusMemberPath");
            }

            set
            {
                SetString("radiusMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the column in the source that will be used to determine the text that will show in pin labels.
        /// </summary>
        public string LabelMemberPath
        {
            get
            {
                return GetString("labelMemberPath");
            }

            set
            {
                SetString("labelMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the column in the source that will be used to determine the fill colors of markers.
        /// </summary>
        public string FillMemberPath
        {
            get
            {
                return GetString("fillMemberPath");
            }

            set
            {
                SetString("fillMemberPath", value);
            }
        }
    }

}
