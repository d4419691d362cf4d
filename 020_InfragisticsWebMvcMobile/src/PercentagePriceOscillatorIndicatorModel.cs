/*
 * Stores the short and long periods as nullable ints under the keys "shortPeriod" and
 * "longPeriod".
 */
namespace Infragistics.Web.Mvc {
    public class PercentagePriceOscillatorIndicatorModel : StrategyBasedIndicatorModel {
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
