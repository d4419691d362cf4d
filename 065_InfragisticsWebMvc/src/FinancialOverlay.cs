/*
 * Base builder for financial overlays. It adds only IgnoreFirst, which stores the count on the
 * model and returns the builder as A.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public abstract class FinancialOverlay<T, M, A> : FinancialSeries<T, M, A> where T : class where M : FinancialOverlayModel, new() where A : FinancialOverlay<T, M, A>
	{
		public A IgnoreFirst(int ignoreFirst)
		{
			Model.IgnoreFirst = ignoreFirst;
			return (A)(object)this;
		}
	}
}
