/*
 * Scatter spline model with a nullable double stiffness stored under "stiffness".
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class ScatterSplineSeriesModel : ScatterBaseModel {
        public double? Stiffness {
            get { return GetDouble("stiffness"); }
            set { SetDouble("stiffness", value); }
        }
    }
}
