/*
 * Builder for polar spline areas whose only addition is Stiffness, stored in the model before
 * returning this.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PolarSplineAreaSeries<T> : PolarLineSeriesBase<T, PolarSplineAreaSeriesModel, PolarSplineAreaSeries<T>> where T : class {
        
        public PolarSplineAreaSeries<T> Stiffness( double stiffness ) {
            this.Model.Stiffness = stiffness;
            return this;
        }
    }
}
