/*
 * Scatter builder adding Stiffness, which sets the model value and returns this instance.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class ScatterSplineSeries<T> : ScatterBase<T, ScatterSplineSeriesModel, ScatterSplineSeries<T>> where T : class {
        
        public ScatterSplineSeries<T> Stiffness( double stiffness ) {
            this.Model.Stiffness = stiffness;
            return this;
        }
    }
}
