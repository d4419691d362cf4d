/*
 * Indicator builder with chainable short and long period setters; each integer is stored on Model
 * as given, with no check between the two.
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
	public class ChaikinOscillatorIndicator<T> : StrategyBasedIndicator<T, ChaikinOscillatorIndicatorModel, ChaikinOscillatorIndicator<T>> where T : class
    {

		public ChaikinOscillatorIndicator<T> ShortPeriod( int shortPeriod) {
			this.Model.ShortPeriod = shortPeriod;
			return this;
		}
		public ChaikinOscillatorIndicator<T> LongPeriod( int longPeriod) {
			this.Model.LongPeriod = longPeriod;
			return this;
		}

    }
}
