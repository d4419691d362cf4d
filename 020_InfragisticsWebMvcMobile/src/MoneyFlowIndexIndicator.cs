/*
 * Builder whose only addition is Period, which stores the value in the model and returns this for
 * chaining.
 */
namespace Infragistics.Web.Mvc {
    public class MoneyFlowIndexIndicator<T> : StrategyBasedIndicator<T, MoneyFlowIndexIndicatorModel, MoneyFlowIndexIndicator<T>> where T : class {
        
        public MoneyFlowIndexIndicator<T> Period( int period ) {
            this.Model.Period = period;
            return this;
        }
    }
}
