/*
 * Fluent builder for a force index indicator. Period writes the model's period and returns the
 * builder for chaining.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ForceIndexIndicator<T> : StrategyBasedIndicator<T, ForceIndexIndicatorModel, ForceIndexIndicator<T>>
        where T : class
    {
        public ForceIndexIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
