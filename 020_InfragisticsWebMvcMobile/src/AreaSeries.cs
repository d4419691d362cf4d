/*
 * Fluent builder for an area series. UnknownValuePlotting stores the chosen enum value in the
 * model and returns the builder, so it chains with the inherited XAxis and YAxis setters.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AreaSeries<T> : HorizontalAnchoredCategorySeries<T, AreaSeriesModel, AreaSeries<T>>
        where T : class
    {
        public AreaSeries<T> UnknownValuePlotting(Infragistics.Web.Mvc.Mobile.UnknownValuePlotting unknownValuePlotting)
        {
            Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }
    }
}
