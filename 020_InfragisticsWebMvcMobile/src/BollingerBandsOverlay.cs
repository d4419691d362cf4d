/*
 * Fluent builder for Bollinger bands drawn as an overlay. It derives from FinancialOverlay, so
 * besides Period and Multiplier it gets IgnoreFirst but none of the indicator display or
 * trend-line setters.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BollingerBandsOverlay<T> : FinancialOverlay<T, BollingerBandsOverlayModel, BollingerBandsOverlay<T>>
        where T : class
    {
        public BollingerBandsOverlay<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
        public BollingerBandsOverlay<T> Multiplier(double multiplier)
        {
            Model.Multiplier = multiplier;
            return this;
        }
    }
}
