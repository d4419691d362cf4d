/*
 * Model for this indicator with no options beyond its base.
 */
namespace Infragistics.Web.Mvc {
    public class MassIndexIndicatorModel : StrategyBasedIndicatorModel {
    }
}
