/*
 * Custom indicator model, adding no keys to StrategyBasedIndicatorModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class CustomIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
