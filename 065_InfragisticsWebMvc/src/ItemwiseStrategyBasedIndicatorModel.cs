/*
 * Abstract indicator model that adds no keys to StrategyBasedIndicatorModel.
 */
namespace Infragistics.Web.Mvc
{

    public abstract class ItemwiseStrategyBasedIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
