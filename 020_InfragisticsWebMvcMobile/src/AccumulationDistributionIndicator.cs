/*
 * Fluent builder for an accumulation/distribution indicator; it adds no setters and uses only
 * those inherited from StrategyBasedIndicator.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AccumulationDistributionIndicator<T> : StrategyBasedIndicator<T, AccumulationDistributionIndicatorModel, AccumulationDistributionIndicator<T>>
        where T : class
    {
    }
}
