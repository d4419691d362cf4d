/*
 * Date-time X axis model with a nullable display-type enum and nullable long interval and minor
 * interval, each kept under its own key.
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
	public class CategoryDateTimeXAxisModel : TimeAxisBaseModel
	{

		/// <summary>
		/// The enum is written via SetCamelizedStringEnum and read via GetStringEnum on the
		/// displayType key.
		/// </summary>
		public Nullable<TimeAxisDisplayType> DisplayType {
			get
			{
				return this.GetStringEnum<TimeAxisDisplayType>("displayType");
			}
			set {
				this.SetCamelizedStringEnum<TimeAxisDisplayType>("displayType", value);
			}
		}
		public Nullable<long> Interval {
			get
			{
				return this.GetLong("interval");
			}
			set {
				this.SetLong("interval", value);
			}
		}
		public Nullable<long> MinorInterval {
			get
			{
				return this.GetLong("minorInterval");
			}
			set {
				this.SetLong("minorInterval", value);
			}
		}

    }
}
