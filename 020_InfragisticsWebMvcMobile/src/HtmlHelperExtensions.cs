/*
 * Adds Html.InfragisticsMobile() to strongly typed MVC views, returning a suite object that wraps
 * the view's HtmlHelper.
 */
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public static class HtmlHelperExtensions
    {
        public static InfragisticsMobileSuite<TModel> InfragisticsMobile<TModel>(this HtmlHelper<TModel> helper)
        {
            return new InfragisticsMobileSuite<TModel>(helper);
        }
    }
}
