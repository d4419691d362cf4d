/*
 * Builder base for stacked series: the flag setters return this as A, and Series fills the model's
 * fragment list through a callback.
 */
using System;

namespace Infragistics.Web.Mvc {
    public abstract class StackedSeriesBase<T, M, A> : CategorySeries<T, M, A> where T : class where M : StackedSeriesBaseModel, new() where A : StackedSeriesBase<T, M, A> {
        
        public A AutoGenerateSeries( bool autoGenerateSeries ) {
            this.Model.AutoGenerateSeries = autoGenerateSeries;
            return (A)(object)this;
        }
        
        public A ReverseLegendOrder( bool reverseLegendOrder ) {
            this.Model.ReverseLegendOrder = reverseLegendOrder;
            return (A)(object)this;
        }
        
        public StackedSeriesBase<T, M, A> Series( Action<StackedFragmentSeriesBuilder<T>> builder ) {
            StackedFragmentSeriesBuilder<T> fragmentSeriesBuilder = new StackedFragmentSeriesBuilder<T>();
            // The assignment follows the callback, so if the callback throws, the model keeps its
            // old list; a null builder throws NullReferenceException.
            builder( fragmentSeriesBuilder );
            this.Model.Series = fragmentSeriesBuilder.Series;
            return this;
        }
    }
}
