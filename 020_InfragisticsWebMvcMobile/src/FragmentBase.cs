/*
 * Abstract fluent base for fragment series. It adds nothing to HorizontalAnchoredCategorySeries
 * beyond requiring M to be a FragmentBaseModel.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FragmentBase<T, M, A> : HorizontalAnchoredCategorySeries<T, M, A>
        where T : class
        where M : FragmentBaseModel, new()
        where A : FragmentBase<T, M, A>
    {
    }
}
