/*
 * Abstract fluent base for overlays such as BollingerBandsOverlay. It adds only IgnoreFirst, which
 * writes the model value and returns this cast to A for chaining.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialOverlay<T, M, A> : FinancialSeries<T, M, A>
        where T : class
        where M : FinancialOverlayModel, new()
        where A : FinancialOverlay<T, M, A>
    {
        public A IgnoreFirst(int ignoreFirst)
        {
            Model.IgnoreFirst = ignoreFirst;
            return (A)this;
        }
    }
}
