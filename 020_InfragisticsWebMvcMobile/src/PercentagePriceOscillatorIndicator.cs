/*
 * Builder that sets the short and long periods on its model and returns this after each call, so
 * both can be chained in either order.
 */
namespace Infragistics.Web.Mvc {
    public class PercentagePriceOscillatorIndicator<T> : StrategyBasedIndicator<T, PercentagePriceOscillatorIndicatorModel, PercentagePriceOscillatorIndicator<T>> where T : class {
        
        public PercentagePriceOscillatorIndicator<T> ShortPeriod( int shortPeriod ) {
            this.Model.ShortPeriod = shortPeriod;
            return this;
        }
        
        public PercentagePriceOscillatorIndicator<T> LongPeriod( int longPeriod ) {
            this.Model.LongPeriod = longPeriod;
            return this;
        }
    }
}
