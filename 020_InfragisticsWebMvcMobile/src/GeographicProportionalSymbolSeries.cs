/*
 * Fluent builder for a proportional symbol series on a geographic map. Every method copies its
 * argument into the matching property of the GeographicProportionalSymbolSeriesModel held in Model
 * and returns the same instance. Settings can therefore be chained in any order, and a later call
 * for the same option overwrites an earlier one.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class GeographicProportionalSymbolSeries<T> : GeographicMapSeriesHost<T, GeographicProportionalSymbolSeriesModel, GeographicProportionalSymbolSeries<T>> where T : class {
        
        public GeographicProportionalSymbolSeries<T> LatitudeMemberPath( string latitudeMemberPath ) {
            this.Model.LatitudeMemberPath = latitudeMemberPath;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> LongitudeMemberPath( string longitudeMemberPath ) {
            this.Model.LongitudeMemberPath = longitudeMemberPath;
            return this;
        }
        
        /// <summary>
        /// Value-typed arguments such as this enum become non-null nullable values in the model, so
        /// these methods can set an option but never clear it; clearing needs Model.MarkerType =
        /// null.
        /// </summary>
        public GeographicProportionalSymbolSeries<T> MarkerType( MarkerType markerType ) {
            this.Model.MarkerType = markerType;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> MarkerCollisionAvoidance( CollisionAvoidanceType markerCollisionAvoidance ) {
            this.Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> MarkerBrush( string markerBrush ) {
            this.Model.MarkerBrush = markerBrush;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> MarkerOutline( string markerOutline ) {
            this.Model.MarkerOutline = markerOutline;
            return this;
        }
        
        /// <summary>
        /// The count is stored as given, with no range check, so zero or negative values reach the
        /// model unchanged.
        /// </summary>
        public GeographicProportionalSymbolSeries<T> MaximumMarkers( int maximumMarkers ) {
            this.Model.MaximumMarkers = maximumMarkers;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> RadiusMemberPath( string radiusMemberPath ) {
            this.Model.RadiusMemberPath = radiusMemberPath;
            return this;
        }
        
        public GeographicProportionalSymbolSeries<T> LabelMemberPath( string labelMemberPath ) {
            this.Model.LabelMemberPath = labelMemberPath;
            return this;
        }

        public GeographicProportionalSymbolSeries<T> FillMemberPath( string fillMemberPath ) {
            this.Model.FillMemberPath = fillMemberPath;
            return this;
        }
    }
}
