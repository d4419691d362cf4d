/*
 * Overlay model carrying the same period and multiplier keys as the band-width indicator model,
 * but derived from FinancialOverlayModel instead.
 */
using System;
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
	public class BollingerBandsOverlayModel : FinancialOverlayModel
	{

		public Nullable<int> Period {
			get
			{
				return this.GetInt("period");
			}
			set {
				this.SetInt("period", value);
			}
		}
		public Nullable<double> Multiplier {
			get
			{
				return this.GetDouble("multiplier");
			}
			set {
				this.SetDouble("multiplier", value);
			}
		}

    }
}
