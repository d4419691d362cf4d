/*
 * Builder whose Period method writes the value into the model and returns this so calls chain.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class RelativeStrengthIndexIndicator<T> : StrategyBasedIndicator<T, RelativeStrengthIndexIndicatorModel, RelativeStrengthIndexIndicator<T>> where T : class {
        
        public RelativeStrengthIndexIndicator<T> Period( int period ) {
            this.Model.Period = period;
            return this;
        }
    }
}
