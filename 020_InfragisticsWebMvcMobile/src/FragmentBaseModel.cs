/*
 * Abstract model for fragments, adding no keys to HorizontalAnchoredCategorySeriesModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FragmentBaseModel : HorizontalAnchoredCategorySeriesModel
    {
    }
}
