/*
 * Fluent builder for a Chaikin oscillator. ShortPeriod and LongPeriod write ints into the model
 * and return the builder, so both can be set in one chain; a repeated call overwrites the earlier
 * value.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class ChaikinOscillatorIndicator<T> : StrategyBasedIndicator<T, ChaikinOscillatorIndicatorModel, ChaikinOscillatorIndicator<T>>
        where T : class
    {
        public ChaikinOscillatorIndicator<T> ShortPeriod(int shortPeriod)
        {
            Model.ShortPeriod = shortPeriod;
            return this;
        }
        public ChaikinOscillatorIndicator<T> LongPeriod(int longPeriod)
        {
            Model.LongPeriod = longPeriod;
            return this;
        }
    }
}
