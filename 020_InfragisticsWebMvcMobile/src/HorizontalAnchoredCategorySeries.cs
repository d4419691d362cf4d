/*
 * Fluent base for horizontal anchored category series. It adds XAxis and YAxis setters that store
 * the given strings and return this cast to A, so AreaSeries and the fragment builders keep their
 * own methods in a chain.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class HorizontalAnchoredCategorySeries<T, M, A> : AnchoredCategorySeries<T, M, A>
        where T : class
        where M : HorizontalAnchoredCategorySeriesModel, new()
        where A : HorizontalAnchoredCategorySeries<T, M, A>
    {
        public A XAxis(string xAxis)
        {
            Model.XAxis = xAxis;
            return (A)this;
        }
        public A YAxis(string yAxis)
        {
            Model.YAxis = yAxis;
            return (A)this;
        }
    }
}
