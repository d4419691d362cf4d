/*
 * Builder for an indicator that adds no options of its own; every chainable setter comes from
 * StrategyBasedIndicator, typed to return this class.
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
	public class AccumulationDistributionIndicator<T> : StrategyBasedIndicator<T, AccumulationDistributionIndicatorModel, AccumulationDistributionIndicator<T>> where T : class
    {

    }
}
