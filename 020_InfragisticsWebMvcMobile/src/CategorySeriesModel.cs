/*
 * Abstract category series model on MarkerSeriesModel. It adds one nullable flag under
 * "useHighMarkerFidelity", which AnchoredCategorySeriesModel and the area and fragment models
 * inherit.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class CategorySeriesModel : MarkerSeriesModel
    {
        public bool? UseHighMarkerFidelity
        {
            get
            {
                return GetBool("useHighMarkerFidelity");
            }
            set
            {
                SetBool("useHighMarkerFidelity", value);
            }
        }
    }
}
