/*
 * Abstract map series builder whose one setter stores VisibleFromScale in the model. Unlike the
 * other builders here, it returns GeographicMapSeriesHost<T, M, A> rather than A, so later calls
 * in the same chain see only this class's methods and those of its bases.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class GeographicMapSeriesHost<T, M, A> : Series<T, M, A>
        where T : class
        where M : GeographicMapSeriesHostModel, new()
        where A : GeographicMapSeriesHost<T, M, A>
    {
        public GeographicMapSeriesHost<T, M, A> VisibleFromScale(double visibleFromScale)
        {
            Model.VisibleFromScale = visibleFromScale;
            return this;
        }
    }
}
