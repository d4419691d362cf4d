/*
 * Fluent builder for a detrended price oscillator. Period writes an int into the model's "period"
 * option and returns the builder so calls chain.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class DetrendedPriceOscillatorIndicator<T> : StrategyBasedIndicator<T, DetrendedPriceOscillatorIndicatorModel, DetrendedPriceOscillatorIndicator<T>>
        where T : class
    {
        public DetrendedPriceOscillatorIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
