/*
 * Adds RadiusX and RadiusY as nullable doubles, stored under the keys "radiusX" and "radiusY".
 */
namespace Infragistics.Web.Mvc {
    public class StackedBarSeriesModel : VerticalStackedSeriesBaseModel {
        public double? RadiusX {
            get { return GetDouble("radiusX"); }
            set { SetDouble("radiusX", value); }
        }
        
        public double? RadiusY {
            get { return GetDouble("radiusY"); }
            set { SetDouble("radiusY", value); }
        }
    }
}
