/*
 * Stores the period as a nullable int under the key "period".
 */
namespace Infragistics.Web.Mvc {
    public class SlowStochasticOscillatorIndicatorModel : StrategyBasedIndicatorModel {
        public int? Period {
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
