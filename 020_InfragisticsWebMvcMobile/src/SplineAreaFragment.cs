/*
 * Spline area fragment builder with nothing beyond its spline fragment base.
 */
namespace Infragistics.Web.Mvc {
    public class SplineAreaFragment<T> : SplineFragmentBase<T, SplineAreaFragmentModel, SplineAreaFragment<T>> where T : class {
    }
}
