/*
 * Model for bar fragments, inheriting the radius keys from ColumnFragmentModel unchanged.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class BarFragmentModel : ColumnFragmentModel
    {
    }
}
