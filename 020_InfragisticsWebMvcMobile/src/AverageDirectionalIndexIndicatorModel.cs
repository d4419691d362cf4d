/*
 * Average directional index model with a single nullable int option, Period, read and written
 * under the key "period" through GetInt and SetInt.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AverageDirectionalIndexIndicatorModel : StrategyBasedIndicatorModel
    {
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                SetInt("period", value);
            }
        }
    }
}
