/*
 * Axis-name setters for stacked builders whose model is a VerticalStackedSeriesBaseModel; each
 * stores the name and returns this cast to A.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class VerticalStackedSeriesBase<T, M, A> : StackedSeriesBase<T, M, A> where T : class where M : VerticalStackedSeriesBaseModel, new() where A : VerticalStackedSeriesBase<T, M, A> {
        
        public A XAxis( string xAxis ) {
            this.Model.XAxis = xAxis;
            return (A)(object)this;
        }
        
        public A YAxis( string yAxis ) {
            this.Model.YAxis = yAxis;
            return (A)(object)this;
        }
    }
}
