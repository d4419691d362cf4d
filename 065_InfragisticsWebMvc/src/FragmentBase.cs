/*
 * Abstract base for fragment builders; it adds nothing to HorizontalAnchoredCategorySeries.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public abstract class FragmentBase<T, M, A> : HorizontalAnchoredCategorySeries<T, M, A> where T : class where M : FragmentBaseModel, new() where A : FragmentBase<T, M, A>
	{
	}
}
