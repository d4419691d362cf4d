/*
 * Indicator builder whose Period call stores the integer under the model's "period" key and
 * returns the builder.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class FastStochasticOscillatorIndicator<T> : StrategyBasedIndicator<T, FastStochasticOscillatorIndicatorModel, FastStochasticOscillatorIndicator<T>> where T : class
	{
		public FastStochasticOscillatorIndicator<T> Period(int period)
		{
			Model.Period = period;
			return this;
		}
	}
}
