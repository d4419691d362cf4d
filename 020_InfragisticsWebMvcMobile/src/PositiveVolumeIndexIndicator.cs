/*
 * Builder for this indicator, adding no members to its base.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PositiveVolumeIndexIndicator<T> : StrategyBasedIndicator<T, PositiveVolumeIndexIndicatorModel, PositiveVolumeIndexIndicator<T>> where T : class {
    }
}
