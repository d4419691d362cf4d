/*
 * Abstract overlay model adding one nullable int under "ignoreFirst". It shares that key name with
 * FinancialIndicatorModel but not the declaration.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialOverlayModel : FinancialSeriesModel
    {
        public int? IgnoreFirst
        {
            get
            {
                return GetInt("ignoreFirst");
            }
            set
            {
                SetInt("ignoreFirst", value);
            }
        }
    }
}
