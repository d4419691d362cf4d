/*
 * Builder for this indicator, adding nothing to StrategyBasedIndicator's members.
 */
namespace Infragistics.Web.Mvc {
    public class MassIndexIndicator<T> : StrategyBasedIndicator<T, MassIndexIndicatorModel, MassIndexIndicator<T>> where T : class {
    }
}
