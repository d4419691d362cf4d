/*
 * Bollinger band width model. Period is a nullable int under "period" via GetInt and SetInt, and
 * Multiplier is a nullable double under "multiplier" via GetDouble and SetDouble. The same two key
 * names appear on BollingerBandsOverlayModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BollingerBandWidthIndicatorModel : StrategyBasedIndicatorModel
    {
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                SetInt("period", value);
            }
        }
        public double? Multiplier
        {
            get
            {
                return GetDouble("multiplier");
            }
            set
            {
                SetDouble("multiplier", value);
            }
        }
    }
}
