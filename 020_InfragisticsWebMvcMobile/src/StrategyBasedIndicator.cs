/*
 * Abstract level between FinancialIndicator and the concrete indicators. It adds no setters and
 * only narrows M to StrategyBasedIndicatorModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class StrategyBasedIndicator<T, M, A> : FinancialIndicator<T, M, A>
        where T : class
        where M : StrategyBasedIndicatorModel, new()
        where A : StrategyBasedIndicator<T, M, A>
    {
    }
}
