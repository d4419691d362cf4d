/*
 * Builder whose only member, Period, writes its int to the model and returns this for chaining.
 */
namespace Infragistics.Web.Mvc {
    public class SlowStochasticOscillatorIndicator<T> : StrategyBasedIndicator<T, SlowStochasticOscillatorIndicatorModel, SlowStochasticOscillatorIndicator<T>> where T : class {
        
        public SlowStochasticOscillatorIndicator<T> Period( int period ) {
            this.Model.Period = period;
            return this;
        }
    }
}
