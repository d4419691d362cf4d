/*
 * Fluent builder for a fast stochastic oscillator. Period stores an int in the model and returns
 * the builder for further chained calls.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class FastStochasticOscillatorIndicator<T> : StrategyBasedIndicator<T, FastStochasticOscillatorIndicatorModel, FastStochasticOscillatorIndicator<T>>
        where T : class
    {
        public FastStochasticOscillatorIndicator<T> Period(int period)
        {
            Model.Period = period;
            return this;
        }
    }
}
