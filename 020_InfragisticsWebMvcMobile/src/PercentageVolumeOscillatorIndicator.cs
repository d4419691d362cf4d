/*
 * Sets the short and long periods on the model; each method returns this, so the two calls chain
 * in either order without checks.
 */
namespace Infragistics.Web.Mvc {
    public class PercentageVolumeOscillatorIndicator<T> : StrategyBasedIndicator<T, PercentageVolumeOscillatorIndicatorModel, PercentageVolumeOscillatorIndicator<T>> where T : class {
        
        public PercentageVolumeOscillatorIndicator<T> ShortPeriod( int shortPeriod ) {
            this.Model.ShortPeriod = shortPeriod;
            return this;
        }
        
        public PercentageVolumeOscillatorIndicator<T> LongPeriod( int longPeriod ) {
            this.Model.LongPeriod = longPeriod;
            return this;
        }
    }
}
