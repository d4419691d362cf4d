/*
 * Holds the short, long and signal periods as nullable ints, each read and written through GetInt
 * and SetInt under its own camel-case key.
 */
namespace Infragistics.Web.Mvc {
    public class MovingAverageConvergenceDivergenceIndicatorModel : StrategyBasedIndicatorModel {
        public int? ShortPeriod {
            get { return GetInt("shortPeriod"); }
            set { SetInt("shortPeriod", value); }
        }
        
        public int? LongPeriod {
            get { return GetInt("longPeriod"); }
            set { SetInt("longPeriod", value); }
        }
        
        public int? SignalPeriod {
            get { return GetInt("signalPeriod"); }
            set { SetInt("signalPeriod", value); }
        }
    }
}
