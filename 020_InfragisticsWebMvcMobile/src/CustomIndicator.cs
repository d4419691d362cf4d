/*
 * Fluent builder for a custom indicator, with no setters beyond those inherited from
 * StrategyBasedIndicator.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class CustomIndicator<T> : StrategyBasedIndicator<T, CustomIndicatorModel, CustomIndicator<T>>
        where T : class
    {
    }
}
