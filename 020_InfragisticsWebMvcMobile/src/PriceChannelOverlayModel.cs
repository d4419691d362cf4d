/*
 * Overlay model with one nullable int option under the key "period".
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PriceChannelOverlayModel : FinancialOverlayModel {
        public int? Period {
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
