/*
 * Overlay builder on FinancialOverlay with chainable Period and Multiplier setters; values go
 * straight to Model and the same builder is returned.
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
	public class BollingerBandsOverlay<T> : FinancialOverlay<T, BollingerBandsOverlayModel, BollingerBandsOverlay<T>> where T : class
    {

		public BollingerBandsOverlay<T> Period( int period) {
			this.Model.Period = period;
			return this;
		}
		public BollingerBandsOverlay<T> Multiplier( double multiplier) {
			this.Model.Multiplier = multiplier;
			return this;
		}

    }
}
