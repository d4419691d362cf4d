/*
 * Model for this indicator, adding no options of its own.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class MarketFacilitationIndexIndicatorModel : ItemwiseStrategyBasedIndicatorModel {
    }
}
