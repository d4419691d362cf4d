/*
 * Indicator builder with a single Period setter that stores the integer on Model and returns this
 * builder for chaining; no range check is applied.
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
	public class AverageDirectionalIndexIndicator<T> : StrategyBasedIndicator<T, AverageDirectionalIndexIndicatorModel, AverageDirectionalIndexIndicator<T>> where T : class
    {

		public AverageDirectionalIndexIndicator<T> Period( int period) {
			this.Model.Period = period;
			return this;
		}

    }
}
