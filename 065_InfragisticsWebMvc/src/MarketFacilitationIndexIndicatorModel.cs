/*
 * Itemwise indicator model that adds no keys to its base model.
 */
namespace Infragistics.Web.Mvc
{

    public class MarketFacilitationIndexIndicatorModel : ItemwiseStrategyBasedIndicatorModel
    {
    }
}
