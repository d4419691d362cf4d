/*
 * Angle-axis builder adding start angle offset, interval and minor interval setters on top of
 * CategoryAxisBase; each stores a double on Model and returns this builder.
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
	public class CategoryAngleAxis<T> : CategoryAxisBase<T, CategoryAngleAxisModel, CategoryAngleAxis<T>> where T : class
    {

		public CategoryAngleAxis<T> StartAngleOffset( double startAngleOffset) {
			this.Model.StartAngleOffset = startAngleOffset;
			return this;
		}
		/// <summary>
		/// Interval and MinorInterval are doubles here, while the date-time axis takes longs.
		/// </summary>
		public CategoryAngleAxis<T> Interval( double interval) {
			this.Model.Interval = interval;
			return this;
		}
		public CategoryAngleAxis<T> MinorInterval( double minorInterval) {
			this.Model.MinorInterval = minorInterval;
			return this;
		}

    }
}
