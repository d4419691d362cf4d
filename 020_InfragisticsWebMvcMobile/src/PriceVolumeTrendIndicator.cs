/*
 * Builder for this indicator, adding no members to its base.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PriceVolumeTrendIndicator<T> : StrategyBasedIndicator<T, PriceVolumeTrendIndicatorModel, PriceVolumeTrendIndicator<T>> where T : class {
    }
}
