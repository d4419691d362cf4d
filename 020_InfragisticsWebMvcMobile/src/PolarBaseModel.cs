/*
 * Declares the option set shared by polar series models as typed properties. Each property is
 * backed by a getter and setter of the base model under a fixed camel-case key, and PolarBase<T,
 * M, A> fills them in.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class PolarBaseModel : MarkerSeriesModel {
        public string AngleMemberPath {
            get { return GetString("angleMemberPath"); }
            set { SetString("angleMemberPath", value); }
        }
        
        public string RadiusMemberPath {
            get { return GetString("radiusMemberPath"); }
            set { SetString("radiusMemberPath", value); }
        }
        
        public string AngleAxis {
            get { return GetString("angleAxis"); }
            set { SetString("angleAxis", value); }
        }
        
        public string RadiusAxis {
            get { return GetString("radiusAxis"); }
            set { SetString("radiusAxis", value); }
        }
        
        /// <summary>
        /// Bool options are nullable so they can be left unset instead of defaulting to false.
        /// </summary>
        public bool? UseCartesianInterpolation {
            get { return GetBool("useCartesianInterpolation"); }
            set { SetBool("useCartesianInterpolation", value); }
        }
        
        public int? MaximumMarkers {
            get { return GetInt("maximumMarkers"); }
            set { SetInt("maximumMarkers", value); }
        }
        
        /// <summary>
        /// The enum option is read with GetStringEnum and written with SetCamelizedStringEnum; both
        /// must use "trendLineType" for a written value to read back.
        /// </summary>
        public TrendLineType? TrendLineType {
            get { return this.GetStringEnum<TrendLineType>("trendLineType"); }
            set { this.SetCamelizedStringEnum<TrendLineType>("trendLineType", value); }
        }
        
        public string TrendLineBrush {
            get { return GetString("trendLineBrush"); }
            set { SetString("trendLineBrush", value); }
        }
        
        /// <summary>
        /// Thickness is a double while the trend line period and z-index are ints; the fluent
        /// setters take the matching non-nullable types.
        /// </summary>
        public double? TrendLineThickness {
            get { return GetDouble("trendLineThickness"); }
            set { SetDouble("trendLineThickness", value); }
        }
        
        public int? TrendLinePeriod {
            get { return GetInt("trendLinePeriod"); }
            set { SetInt("trendLinePeriod", value); }
        }
        
        public int? TrendLineZIndex {
            get { return GetInt("trendLineZIndex"); }
            set { SetInt("trendLineZIndex", value); }
        }
        
        public bool? ClipSeriesToBounds {
            get { return GetBool("clipSeriesToBounds"); }
            set { SetBool("clipSeriesToBounds", value); }
        }
    }
}
