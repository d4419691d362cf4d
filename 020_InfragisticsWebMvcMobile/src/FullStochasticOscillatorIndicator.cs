/*
 * Fluent builder for a full stochastic oscillator. Period, SmoothingPeriod and TriggerPeriod each
 * store one int in the model and return the builder, so they chain in any order and a repeated
 * call overwrites the previous value.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class FullStochasticOscillatorIndicator<T> : StrategyBasedIndicator<T, FullStochasticOscillatorIndicatorModel, FullStochasticOscillatorIndicator<T>>
        where T : class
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
