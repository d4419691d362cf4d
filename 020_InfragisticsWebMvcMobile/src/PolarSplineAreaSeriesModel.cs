/*
 * Adds a nullable double stiffness stored under the key "stiffness".
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PolarSplineAreaSeriesModel : PolarLineSeriesBaseModel {
        public double? Stiffness {
            get { return GetDouble("stiffness"); }
            set { SetDouble("stiffness", value); }
        }
    }
}
