/*
 * Y category axis builder with chainable Interval and MinorInterval setters; each stores a double
 * on Model and returns this builder.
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
	public class CategoryYAxis<T> : CategoryAxisBase<T, CategoryYAxisModel, CategoryYAxis<T>> where T : class
    {

		public CategoryYAxis<T> Interval( double interval) {
			this.Model.Interval = interval;
			return this;
		}
		public CategoryYAxis<T> MinorInterval( double minorInterval) {
			this.Model.MinorInterval = minorInterval;
			return this;
		}

    }
}
