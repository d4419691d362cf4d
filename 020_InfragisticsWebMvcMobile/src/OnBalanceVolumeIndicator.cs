namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Builder with no options of its own.
    /// </summary>
    public class OnBalanceVolumeIndicator<T> : StrategyBasedIndicator<T, OnBalanceVolumeIndicatorModel, OnBalanceVolumeIndicator<T>> where T : class {
    }
}
