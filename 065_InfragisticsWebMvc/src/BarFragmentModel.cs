/*
 * Bar fragment model that adds no options to ColumnFragmentModel; all keys come from there.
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
	public class BarFragmentModel : ColumnFragmentModel
	{

    }
}
