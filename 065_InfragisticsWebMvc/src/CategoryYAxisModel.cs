/*
 * Y category axis model adding nullable double interval and minor interval options, each under its
 * own key through GetDouble and SetDouble.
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
	public class CategoryYAxisModel : CategoryAxisBaseModel
	{

		public Nullable<double> Interval {
			get
			{
				return this.GetDouble("interval");
			}
			set {
				this.SetDouble("interval", value);
			}
		}
		public Nullable<double> MinorInterval {
			get
			{
				return this.GetDouble("minorInterval");
			}
			set {
				this.SetDouble("minorInterval", value);
			}
		}

    }
}
