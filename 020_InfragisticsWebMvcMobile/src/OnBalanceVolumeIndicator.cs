namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Builder with no options of its own.
    /// </summary>
    public class OnBalanceVolumeIndicator<T> : StrategyBasedIndicator<T, OnBalanceVolumeIndicatorModel, OnBalanceVolumeIndicator<T>> where T : class {
    }
}
