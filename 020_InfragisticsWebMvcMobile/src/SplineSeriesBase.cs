/*
 * Builder base for spline series adding SplineType, which stores the enum in the model and returns
 * the instance cast to A.
 */
namespace Infragistics.Web.Mvc {
    public abstract class SplineSeriesBase<T, M, A> : HorizontalAnchoredCategorySeries<T, M, A> where T : class where M : SplineSeriesBaseModel, new() where A : SplineSeriesBase<T, M, A> {
        
        public A SplineType( SplineType splineType ) {
            this.Model.SplineType = splineType;
            return (A)(object)this;
        }
    }
}
