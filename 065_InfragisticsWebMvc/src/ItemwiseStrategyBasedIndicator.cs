/*
 * Abstract indicator builder base that narrows the model type to
 * ItemwiseStrategyBasedIndicatorModel and adds no methods.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public abstract class ItemwiseStrategyBasedIndicator<T, M, A> : StrategyBasedIndicator<T, M, A> where T : class where M : ItemwiseStrategyBasedIndicatorModel, new() where A : ItemwiseStrategyBasedIndicator<T, M, A>
	{
	}
}
