/*
 * Polar builder layer for line-style series, adding no members.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class PolarLineSeriesBase<T, M, A> : PolarBase<T, M, A> where T : class where M : PolarLineSeriesBaseModel, new() where A : PolarLineSeriesBase<T, M, A> {
    }
}
