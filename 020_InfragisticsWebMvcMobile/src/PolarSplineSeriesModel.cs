/*
 * Polar spline model adding one nullable double option under "stiffness".
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PolarSplineSeriesModel : PolarLineSeriesBaseModel {
        public double? Stiffness {
            get { return GetDouble("stiffness"); }
            set { SetDouble("stiffness", value); }
        }
    }
}
