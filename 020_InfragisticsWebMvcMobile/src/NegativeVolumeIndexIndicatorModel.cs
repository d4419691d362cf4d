namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Empty model; only inherited keys are used.
    /// </summary>
    public class NegativeVolumeIndexIndicatorModel : StrategyBasedIndicatorModel {
    }
}
