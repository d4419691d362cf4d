/*
 * Builder for the full stochastic oscillator. Period, SmoothingPeriod and TriggerPeriod each write
 * one integer to its own model key and return the builder, so they chain in any order.
 */
using Newtonsoft.Json.Linq;


namespace Infragistics.Web.Mvc
{
	public class FullStochasticOscillatorIndicator<T> : StrategyBasedIndicator<T, FullStochasticOscillatorIndicatorModel, FullStochasticOscillatorIndicator<T>> where T : class
	{
		public FullStochasticOscillatorIndicator<T> Period(int period)
		{
			Model.Period = period;
			return this;
		}
		public FullStochasticOscillatorIndicator<T> SmoothingPeriod(int smoothingPeriod)
		{
			Model.SmoothingPeriod = smoothingPeriod;
			return this;
		}
		public FullStochasticOscillatorIndicator<T> TriggerPeriod(int triggerPeriod)
		{
			Model.TriggerPeriod = triggerPeriod;
			return this;
		}
	}
}
