/*
 * Bollinger bands overlay model with a nullable int "period" and a nullable double "multiplier".
 * They are declared under FinancialOverlayModel, not shared with the band width indicator model,
 * so the two sets change independently.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BollingerBandsOverlayModel : FinancialOverlayModel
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
