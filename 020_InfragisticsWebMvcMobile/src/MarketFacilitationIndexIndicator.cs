/*
 * Builder for this indicator; all settings come from its itemwise base.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class MarketFacilitationIndexIndicator<T> : ItemwiseStrategyBasedIndicator<T, MarketFacilitationIndexIndicatorModel, MarketFacilitationIndexIndicator<T>> where T : class {
    }
}
