/*
 * Fluent builder for an absolute volume oscillator indicator. ShortPeriod and LongPeriod each
 * write one value into the inherited Model and return the same builder, so calls chain and a
 * repeated call overwrites the earlier value.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public class AbsoluteVolumeOscillatorIndicator<T> : StrategyBasedIndicator<T, AbsoluteVolumeOscillatorIndicatorModel, AbsoluteVolumeOscillatorIndicator<T>>
        where T : class
    {
        public AbsoluteVolumeOscillatorIndicator<T> ShortPeriod(int shortPeriod)
        {
            Model.ShortPeriod = shortPeriod;
            return this;
        }
        public AbsoluteVolumeOscillatorIndicator<T> LongPeriod(int longPeriod)
        {
            Model.LongPeriod = longPeriod;
            return this;
        }
    }
}
