/*
 * Fragment builder with no options beyond those inherited from FragmentBase.
 */
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{
	public class LineFragment<T> : FragmentBase<T, LineFragmentModel, LineFragment<T>> where T : class
	{
	}
}
