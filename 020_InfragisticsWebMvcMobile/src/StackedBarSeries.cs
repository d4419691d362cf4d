/*
 * Stacked bar builder adding RadiusX and RadiusY, each storing its double in the model and
 * returning the instance cast to A. Stacked100BarSeries<T> closes the generic type over its own
 * model and itself.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class StackedBarSeries<T, M, A> : VerticalStackedSeriesBase<T, M, A> where T : class where M : StackedBarSeriesModel, new() where A : StackedBarSeries<T, M, A> {
        
        public A RadiusX( double radiusX ) {
            this.Model.RadiusX = radiusX;
            return (A)(object)this;
        }
        
        public A RadiusY( double radiusY ) {
            this.Model.RadiusY = radiusY;
            return (A)(object)this;
        }
    }

    public class Stacked100BarSeries<T> : StackedBarSeries<T, Stacked100BarSeriesModel, Stacked100BarSeries<T>> where T : class {
    }
}
