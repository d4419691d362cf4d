/*
 * Indicator builder exposing a single chainable Period setter that writes the integer to Model and
 * returns this builder.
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
	public class ChaikinVolatilityIndicator<T> : StrategyBasedIndicator<T, ChaikinVolatilityIndicatorModel, ChaikinVolatilityIndicator<T>> where T : class
    {

		public ChaikinVolatilityIndicator<T> Period( int period) {
			this.Model.Period = period;
			return this;
		}

    }
}
