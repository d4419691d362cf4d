/*
 * Indicator model that adds no keys to those of StrategyBasedIndicatorModel.
 */
namespace Infragistics.Web.Mvc
{

    public class EaseOfMovementIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
