/*
 * Adds no members; it only narrows the model type to ItemwiseStrategyBasedIndicatorModel.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class ItemwiseStrategyBasedIndicator<T, M, A> : StrategyBasedIndicator<T, M, A> where T : class where M : ItemwiseStrategyBasedIndicatorModel, new() where A : ItemwiseStrategyBasedIndicator<T, M, A> {
    }
}
