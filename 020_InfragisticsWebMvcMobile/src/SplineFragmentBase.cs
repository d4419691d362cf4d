/*
 * Abstract builder layer for spline fragments, adding no members to SplineSeriesBase.
 */
namespace Infragistics.Web.Mvc {
    public abstract class SplineFragmentBase<T, M, A> : SplineSeriesBase<T, M, A> where T : class where M : SplineFragmentBaseModel, new() where A : SplineFragmentBase<T, M, A> {
    }
}
