/*
 * Indicator builder whose Period call sets the model's "period" integer and returns the builder.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class ForceIndexIndicator<T> : StrategyBasedIndicator<T, ForceIndexIndicatorModel, ForceIndexIndicator<T>> where T : class
	{
		public ForceIndexIndicator<T> Period(int period)
		{
			Model.Period = period;
			return this;
		}
	}
}
