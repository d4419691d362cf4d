/*
 * Stacked column builder adding RadiusX and RadiusY; each copies its double into the model and
 * returns this cast to A for chaining.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class StackedColumnSeries<T, M, A> : HorizontalStackedSeriesBase<T, M, A> where T : class where M : StackedColumnSeriesModel, new() where A : StackedColumnSeries<T, M, A> {
        
        public A RadiusX( double radiusX ) {
            this.Model.RadiusX = radiusX;
            return (A)(object)this;
        }
        
        public A RadiusY( double radiusY ) {
            this.Model.RadiusY = radiusY;
            return (A)(object)this;
        }
    }
}
