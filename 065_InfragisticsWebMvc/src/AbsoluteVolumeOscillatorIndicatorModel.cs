/*
 * Option model holding the indicator's short and long periods as nullable ints, each read and
 * written through the base class under its own camelCase key.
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
	public class AbsoluteVolumeOscillatorIndicatorModel : StrategyBasedIndicatorModel
	{

		public Nullable<int> ShortPeriod {
			get
			{
				return this.GetInt("shortPeriod");
			}
			set {
				this.SetInt("shortPeriod", value);
			}
		}
		public Nullable<int> LongPeriod {
			get
			{
				return this.GetInt("longPeriod");
			}
			set {
				this.SetInt("longPeriod", value);
			}
		}

    }
}
