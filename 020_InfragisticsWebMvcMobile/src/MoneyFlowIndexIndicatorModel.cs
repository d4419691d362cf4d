/*
 * Adds a nullable period option stored under the key "period".
 */
namespace Infragistics.Web.Mvc {
    public class MoneyFlowIndexIndicatorModel : StrategyBasedIndicatorModel {
        public int? Period {
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
