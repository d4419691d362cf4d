/*
 * Indicator model with a nullable integer period kept under the key period through the base class
 * accessors.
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
	public class AverageTrueRangeIndicatorModel : StrategyBasedIndicatorModel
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

    }
}
