/*
 * Fluent builder for an average true range indicator. Period stores an int in the model and
 * returns the builder so further setters can follow.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AverageTrueRangeIndicator<T> : StrategyBasedIndicator<T, AverageTrueRangeIndicatorModel, AverageTrueRangeIndicator<T>>
        where T : class
    {
        public AverageTrueRangeIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
