/*
 * Indicator model holding a nullable int period and a nullable double multiplier, each under its
 * own camelCase key through the base accessors.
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
	public class BollingerBandWidthIndicatorModel : StrategyBasedIndicatorModel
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
