namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Builder with no options of its own.
    /// </summary>
    public class NegativeVolumeIndexIndicator<T> : StrategyBasedIndicator<T, NegativeVolumeIndexIndicatorModel, NegativeVolumeIndexIndicator<T>> where T : class {
    }
}
