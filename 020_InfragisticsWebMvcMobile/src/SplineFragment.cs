/*
 * Spline fragment builder; every member comes from SplineFragmentBase and its bases.
 */
namespace Infragistics.Web.Mvc {
    public class SplineFragment<T> : SplineFragmentBase<T, SplineFragmentModel, SplineFragment<T>> where T : class {
    }
}
