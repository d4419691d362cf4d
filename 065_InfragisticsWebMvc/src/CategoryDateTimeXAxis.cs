/*
 * Date-time X axis builder adding a display type and two long interval setters to TimeAxisBase;
 * each writes to Model and returns this builder.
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
	public class CategoryDateTimeXAxis<T> : TimeAxisBase<T, CategoryDateTimeXAxisModel, CategoryDateTimeXAxis<T>> where T : class
    {

		public CategoryDateTimeXAxis<T> DisplayType( TimeAxisDisplayType displayType) {
			this.Model.DisplayType = displayType;
			return this;
		}
		/// <summary>
		/// Intervals are long integers, so fractional steps cannot be expressed here.
		/// </summary>
		public CategoryDateTimeXAxis<T> Interval( long interval) {
			this.Model.Interval = interval;
			return this;
		}
		public CategoryDateTimeXAxis<T> MinorInterval( long minorInterval) {
			this.Model.MinorInterval = minorInterval;
			return this;
		}

    }
}
