/*
 * Line fragment builder with no members beyond those FragmentBase provides.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class LineFragment<T> : FragmentBase<T, LineFragmentModel, LineFragment<T>> where T : class {
    }
}
