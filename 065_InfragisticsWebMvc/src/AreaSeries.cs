/*
 * Area series builder adding one setter, for how unknown values are plotted, on top of the
 * horizontal anchored category series options.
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
	public class AreaSeries<T> : HorizontalAnchoredCategorySeries<T,AreaSeriesModel,AreaSeries<T>> where T : class
    {

		public AreaSeries<T> UnknownValuePlotting( UnknownValuePlotting unknownValuePlotting) {
			this.Model.UnknownValuePlotting = unknownValuePlotting;
			return this;
		}

    }
}
