/*
 * Fluent builder for bar fragments; it inherits the RadiusX and RadiusY setters from
 * ColumnFragment and adds nothing.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BarFragment<T> : ColumnFragment<T, BarFragmentModel, BarFragment<T>>
        where T : class
    {
    }
}
