/*
 * Indicator builder with chainable Period and Multiplier setters; the integer period and double
 * multiplier are passed to Model unchecked.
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
	public class BollingerBandWidthIndicator<T> : StrategyBasedIndicator<T, BollingerBandWidthIndicatorModel, BollingerBandWidthIndicator<T>> where T : class
    {

		public BollingerBandWidthIndicator<T> Period( int period) {
			this.Model.Period = period;
			return this;
		}
		/// <summary>
		/// Multiplier takes a double, unlike Period, so fractional values are kept.
		/// </summary>
		public BollingerBandWidthIndicator<T> Multiplier( double multiplier) {
			this.Model.Multiplier = multiplier;
			return this;
		}

    }
}
