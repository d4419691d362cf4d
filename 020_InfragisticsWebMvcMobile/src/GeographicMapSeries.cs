/*
 * Holds the option values for geographic map series as typed properties. Each property reads and
 * writes one entry in the base SeriesModel through a getter and setter keyed by a fixed camel-case
 * name such as "latitudeMemberPath". The abstract host model adds only the visible-from-scale
 * option. The proportional symbol model layers coordinate, marker, radius, label and fill settings
 * on top, and GeographicProportionalSymbolSeries<T> fills them in through chained calls.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class GeographicMapSeriesHostModel : SeriesModel {
        /// <summary>
        /// Nullable so the option can be left unset; assigning null passes null to SetDouble under
        /// the same key.
        /// </summary>
        public double? VisibleFromScale {
            get { return GetDouble("visibleFromScale"); }
            set { SetDouble("visibleFromScale", value); }
        }
    }
    
    public class GeographicProportionalSymbolSeriesModel : GeographicMapSeriesHostModel {
        public string LatitudeMemberPath {
            get { return GetString("latitudeMemberPath"); }
            set { SetString("latitudeMemberPath", value); }
        }
        
        public string LongitudeMemberPath {
            get { return GetString("longitudeMemberPath"); }
            set { SetString("longitudeMemberPath", value); }
        }
        
        public MarkerType? MarkerType {
            // Enum options are read back with GetStringEnum and written with
            // SetCamelizedStringEnum under the same key, so both calls must keep using
            // "markerType" for a written value to read back.
            get { return this.GetStringEnum<MarkerType>("markerType"); }
            set { this.SetCamelizedStringEnum<MarkerType>("markerType", value); }
        }

        public CollisionAvoidanceType? MarkerCollisionAvoidance {
            get { return this.GetStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance"); }
            set { this.SetCamelizedStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance", value); }
        }
        
        public string MarkerBrush {
            get { return GetString("markerBrush"); }
            set { SetString("markerBrush", value); }
        }
        
        public string MarkerOutline {
            get { return GetString("markerOutline"); }
            set { SetString("markerOutline", value); }
        }
        
        public int? MaximumMarkers {
            get { return GetInt("maximumMarkers"); }
            set { SetInt("maximumMarkers", value); }
        }
        
        public string RadiusMemberPath {
            get { return GetString("radiusMemberPath"); }
            set { SetString("radiusMemberPath", value); }
        }
        
        public string LabelMemberPath {
            get { return GetString("labelMemberPath"); }
            set { SetString("labelMemberPath", value); }
        }

        public string FillMemberPath {
            get { return GetString("fillMemberPath"); }
            set { SetString("fillMemberPath", value); }
        }
    }
}
