/*
 * Fluent builder for an ease of movement indicator; it has no setters of its own and relies on the
 * inherited indicator options.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class EaseOfMovementIndicator<T> : StrategyBasedIndicator<T, EaseOfMovementIndicatorModel, EaseOfMovementIndicator<T>>
        where T : class
    {
    }
}
