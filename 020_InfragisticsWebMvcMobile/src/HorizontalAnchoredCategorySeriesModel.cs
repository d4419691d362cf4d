/*
 * Adds the "xAxis" and "yAxis" string keys to the anchored category model through GetString and
 * SetString. FinancialSeriesModel declares keys with the same names on its own, so a change to one
 * does not reach the other.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class HorizontalAnchoredCategorySeriesModel : AnchoredCategorySeriesModel
    {
        public string XAxis
        {
            get
            {
                return GetString("xAxis");
            }
            set
            {
                SetString("xAxis", value);
            }
        }
        public string YAxis
        {
            get
            {
                return GetString("yAxis");
            }
            set
            {
                SetString("yAxis", value);
            }
        }
    }
}
