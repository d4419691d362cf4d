/*
 * Polar spline builder adding Stiffness, which writes the model and returns this for chaining.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PolarSplineSeries<T> : PolarLineSeriesBase<T, PolarSplineSeriesModel, PolarSplineSeries<T>> where T : class {
        
        public PolarSplineSeries<T> Stiffness( double stiffness ) {
            this.Model.Stiffness = stiffness;
            return this;
        }
    }
}
