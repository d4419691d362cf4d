using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The rate of change (ROC) indicator measures the percent change of the current closing to a closing x-period earlier. This is helpful in determining the velocity of the price movements. A shift above zero indicates that the security experienced positive price movement and below zero indicates that the security experienced negative price movement. 
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this indicator.
    /// </typeparam>
    public class RateOfChangeAndMomentumIndicator<T> : StrategyBasedIndicator<T, RateOfChangeAndMomentumIndicatorModel, RateOfChangeAndMomentumIndicator<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the number of periods to take into account when calculating the indicator.
        /// </summary>
        public RateOfChangeAndMomentumIndicator<T> Period(int period)
        {
            // The period is handed to the model as passed. Zero or negative counts are not
            // rejected in this method, and a second call overwrites the first.
            Model.Period = period;
            return this;
        }

    }
}
