/*
 * Adds axis-name setters to stacked series builders whose model is a
 * HorizontalStackedSeriesBaseModel; each stores the name in the model and returns the builder cast
 * to its concrete type A.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class HorizontalStackedSeriesBase<T, M, A> : StackedSeriesBase<T, M, A> where T : class where M : HorizontalStackedSeriesBaseModel, new() where A : HorizontalStackedSeriesBase<T, M, A> {
        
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
