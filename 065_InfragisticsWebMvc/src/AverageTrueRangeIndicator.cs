/*
 * Indicator builder with one chainable Period setter; the value goes to Model unchanged, so zero
 * or negative periods are stored as given.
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
	public class AverageTrueRangeIndicator<T> : StrategyBasedIndicator<T, AverageTrueRangeIndicatorModel, AverageTrueRangeIndicator<T>> where T : class
    {

		public AverageTrueRangeIndicator<T> Period( int period) {
			this.Model.Period = period;
			return this;
		}

    }
}
