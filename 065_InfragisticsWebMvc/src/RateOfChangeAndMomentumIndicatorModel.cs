using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The rate of change (ROC) indicator measures the percent change of the current closing to a closing x-period earlier. This is helpful in determining the velocity of the price movements. A shift above zero indicates that the security experienced positive price movement and below zero indicates that the security experienced negative price movement. 
    /// </summary>
    public class RateOfChangeAndMomentumIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the number of periods to take into account when calculating the indicator. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                // The price channel and RSI models use the same "period" key, so these indicators
                // share one client option name.
                SetInt("period", value);
            }
        }


    }
}
