/*
 * Fluent builder for a Chaikin volatility indicator. Period stores an int in the model and returns
 * the builder so calls can chain.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ChaikinVolatilityIndicator<T> : StrategyBasedIndicator<T, ChaikinVolatilityIndicatorModel, ChaikinVolatilityIndicator<T>>
        where T : class
    {
        public ChaikinVolatilityIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
