/*
 * Fluent builder for an average directional index indicator. Period writes an int into the model's
 * "period" option and returns the builder for further chained calls.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AverageDirectionalIndexIndicator<T> : StrategyBasedIndicator<T, AverageDirectionalIndexIndicatorModel, AverageDirectionalIndexIndicator<T>>
        where T : class
    {
        public AverageDirectionalIndexIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
