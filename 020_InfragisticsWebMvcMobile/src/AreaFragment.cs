/*
 * Fluent builder for an area fragment series, using only the setters inherited from FragmentBase.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AreaFragment<T> : FragmentBase<T, AreaFragmentModel, AreaFragment<T>>
        where T : class
    {
    }
}
