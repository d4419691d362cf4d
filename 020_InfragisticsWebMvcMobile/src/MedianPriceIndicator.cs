/*
 * Builder for this indicator with no members beyond its itemwise base.
 */
namespace Infragistics.Web.Mvc {
    public class MedianPriceIndicator<T> : ItemwiseStrategyBasedIndicator<T, MedianPriceIndicatorModel, MedianPriceIndicator<T>> where T : class {
    }
}
