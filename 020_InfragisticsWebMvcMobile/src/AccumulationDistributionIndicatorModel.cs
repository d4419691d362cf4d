/*
 * Model for the accumulation/distribution indicator, adding no keys to
 * StrategyBasedIndicatorModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AccumulationDistributionIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
