/*
 * Indicator model exposing one nullable integer period, stored under the key period via GetInt and
 * SetInt.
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
	public class AverageDirectionalIndexIndicatorModel : StrategyBasedIndicatorModel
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
