/*
 * Builder that sets the three period options of its model. Each method stores its int as a
 * non-null value and returns this for chaining.
 */
namespace Infragistics.Web.Mvc {
    public class MovingAverageConvergenceDivergenceIndicator<T> : StrategyBasedIndicator<T, MovingAverageConvergenceDivergenceIndicatorModel, MovingAverageConvergenceDivergenceIndicator<T>> where T : class {
        
        /// <summary>
        /// Values are stored as given, with no ordering or range check against LongPeriod or
        /// SignalPeriod.
        /// </summary>
        public MovingAverageConvergenceDivergenceIndicator<T> ShortPeriod( int shortPeriod ) {
            this.Model.ShortPeriod = shortPeriod;
            return this;
        }
        
        public MovingAverageConvergenceDivergenceIndicator<T> LongPeriod( int longPeriod ) {
            this.Model.LongPeriod = longPeriod;
            return this;
        }
        
        public MovingAverageConvergenceDivergenceIndicator<T> SignalPeriod( int signalPeriod ) {
            this.Model.SignalPeriod = signalPeriod;
            return this;
        }
    }
}
