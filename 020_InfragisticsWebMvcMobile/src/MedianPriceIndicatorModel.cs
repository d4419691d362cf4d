/*
 * Model for this indicator; it declares no options of its own.
 */
namespace Infragistics.Web.Mvc {
    public class MedianPriceIndicatorModel : ItemwiseStrategyBasedIndicatorModel {
    }
}
