/*
 * Bar series model with nullable double radiusX and radiusY options, each read and written under
 * its own key through GetDouble and SetDouble.
 */
using System;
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
	public class BarSeriesModel : VerticalAnchoredCategorySeriesModel
	{

		public Nullable<double> RadiusX {
			get
			{
				return this.GetDouble("radiusX");
			}
			set {
				this.SetDouble("radiusX", value);
			}
		}
		public Nullable<double> RadiusY {
			get
			{
				return this.GetDouble("radiusY");
			}
			set {
				this.SetDouble("radiusY", value);
			}
		}

    }
}
