/*
 * Area series model adding one nullable enum option under "unknownValuePlotting". It is written
 * through SetCamelizedStringEnum and read back through GetStringEnum, so the two must stay
 * compatible.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AreaSeriesModel : HorizontalAnchoredCategorySeriesModel
    {
        public Infragistics.Web.Mvc.Mobile.UnknownValuePlotting? UnknownValuePlotting
        {
            get
            {
                return GetStringEnum<Infragistics.Web.Mvc.Mobile.UnknownValuePlotting>("unknownValuePlotting");
            }
            set
            {
                SetCamelizedStringEnum<Infragistics.Web.Mvc.Mobile.UnknownValuePlotting>("unknownValuePlotting", value);
            }
        }
    }
}
