/*
 * Keeps the short and long periods as nullable ints, keyed "shortPeriod" and "longPeriod".
 */
namespace Infragistics.Web.Mvc {
    public class PercentageVolumeOscillatorIndicatorModel : StrategyBasedIndicatorModel {
        public int? ShortPeriod {
            get { return GetInt("shortPeriod"); }
            set { SetInt("shortPeriod", value); }
        }
        
        public int? LongPeriod {
            get { return GetInt("longPeriod"); }
            set { SetInt("longPeriod", value); }
        }
    }
}
