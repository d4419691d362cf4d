/*
 * Abstract model level for strategy-based indicators, adding no keys to FinancialIndicatorModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class StrategyBasedIndicatorModel : FinancialIndicatorModel
    {
    }
}
