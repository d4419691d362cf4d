/*
 * Indicator builder whose Period call stores the integer under the model's "period" key and
 * returns the builder.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class DetrendedPriceOscillatorIndicator<T> : StrategyBasedIndicator<T, DetrendedPriceOscillatorIndicatorModel, DetrendedPriceOscillatorIndicator<T>> where T : class
	{
		public DetrendedPriceOscillatorIndicator<T> Period(int period)
		{
			Model.Period = period;
			return this;
		}
	}
}
