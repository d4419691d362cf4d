/*
 * Indicator builder whose Period call stores the integer under the model's "period" key and
 * returns itself for chaining.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class CommodityChannelIndexIndicator<T> : StrategyBasedIndicator<T, CommodityChannelIndexIndicatorModel, CommodityChannelIndexIndicator<T>> where T : class
	{
		public CommodityChannelIndexIndicator<T> Period(int period)
		{
			Model.Period = period;
			return this;
		}
	}
}
