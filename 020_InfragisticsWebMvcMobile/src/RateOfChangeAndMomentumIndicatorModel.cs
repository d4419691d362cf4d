/*
 * Adds one nullable int option, read and written under the key "period".
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class RateOfChangeAndMomentumIndicatorModel : StrategyBasedIndicatorModel {
        public int? Period {
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
