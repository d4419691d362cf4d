/*
 * Empty abstract model layer shared by itemwise strategy-based indicator models.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public abstract class ItemwiseStrategyBasedIndicatorModel : StrategyBasedIndicatorModel {
    }
}
