/*
 * Fluent builder that records two integer periods on its indicator model; each method writes one
 * value into Model and returns this same builder so calls chain.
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
	public class AbsoluteVolumeOscillatorIndicator<T> : StrategyBasedIndicator<T, AbsoluteVolumeOscillatorIndicatorModel, AbsoluteVolumeOscillatorIndicator<T>> where T : class
    {

		public AbsoluteVolumeOscillatorIndicator<T> ShortPeriod( int shortPeriod) {
			this.Model.ShortPeriod = shortPeriod;
			return this;
		}
		/// <summary>
		/// No check ties the long period to the short one; both are stored as given.
		/// </summary>
		public AbsoluteVolumeOscillatorIndicator<T> LongPeriod( int longPeriod) {
			this.Model.LongPeriod = longPeriod;
			return this;
		}

    }
}
