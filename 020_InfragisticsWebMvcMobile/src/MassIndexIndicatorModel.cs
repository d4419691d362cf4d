namespace Infragistics.Web.Mvc.Mobile {
    /// <summary>
    /// Empty model; only inherited keys are written.
    /// </summary>
    public class MassIndexIndicatorModel : StrategyBasedIndicatorModel {
    }
}
