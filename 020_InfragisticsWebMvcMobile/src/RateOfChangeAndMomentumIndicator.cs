/*
 * Builder adding Period; the int is stored as given, with no range check, and this is returned.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class RateOfChangeAndMomentumIndicator<T> : StrategyBasedIndicator<T, RateOfChangeAndMomentumIndicatorModel, RateOfChangeAndMomentumIndicator<T>> where T : class {
        
        public RateOfChangeAndMomentumIndicator<T> Period( int period ) {
            this.Model.Period = period;
            return this;
        }
    }
}
