/*
 * Builder for an area fragment that defines nothing itself and inherits every option setter from
 * FragmentBase.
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
	public class AreaFragment<T> : FragmentBase<T,AreaFragmentModel,AreaFragment<T>> where T : class
    {

    }
}
