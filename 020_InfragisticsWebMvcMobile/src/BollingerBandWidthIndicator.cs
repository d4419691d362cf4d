/*
 * Fluent builder for a Bollinger band width indicator. Period takes an int and Multiplier a
 * double; each is stored in the model and returns the builder, so the two chain in either order.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BollingerBandWidthIndicator<T> : StrategyBasedIndicator<T, BollingerBandWidthIndicatorModel, BollingerBandWidthIndicator<T>>
        where T : class
    {
        public BollingerBandWidthIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
        public BollingerBandWidthIndicator<T> Multiplier(double multiplier)
        {
            Model.Multiplier = multiplier;
            return this;
        }
    }
}
