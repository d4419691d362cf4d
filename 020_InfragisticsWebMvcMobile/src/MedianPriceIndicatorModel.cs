namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Adds no keys beyond the itemwise base.
    /// </summary>
    public class MedianPriceIndicatorModel : ItemwiseStrategyBasedIndicatorModel {
    }
}
