/*
 * Bar series builder adding two radius setters, RadiusX and RadiusY, each storing a double on
 * Model and returning this builder.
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
	public class BarSeries<T> : VerticalAnchoredCategorySeries<T,BarSeriesModel,BarSeries<T>> where T : class
    {

		public BarSeries<T> RadiusX( double radiusX) {
			this.Model.RadiusX = radiusX;
			return this;
		}
		public BarSeries<T> RadiusY( double radiusY) {
			this.Model.RadiusY = radiusY;
			return this;
		}

    }
}
