/*
 * X category axis builder with chainable interval and minor interval setters taking doubles,
 * written to the Model typed as CategoryXAxisModel.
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
	public class CategoryXAxis<T> : CategoryAxisBase<T, CategoryXAxisModel, CategoryXAxis<T>> where T : class
    {

		public CategoryXAxis<T> Interval( double interval) {
			this.Model.Interval = interval;
			return this;
		}
		public CategoryXAxis<T> MinorInterval( double minorInterval) {
			this.Model.MinorInterval = minorInterval;
			return this;
		}

    }
}
