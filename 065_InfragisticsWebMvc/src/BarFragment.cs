/*
 * Bar fragment builder that inherits RadiusX, RadiusY and all other setters from ColumnFragment,
 * adding none.
 */
using Newtonsoft.Json;

using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	public class BarFragment<T> : ColumnFragment<T,BarFragmentModel,BarFragment<T>> where T : class
    {

    }
}
