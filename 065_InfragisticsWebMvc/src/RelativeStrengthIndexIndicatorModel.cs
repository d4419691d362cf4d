using System;
using System.Linq;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The Relative Strength Index (RSI) index is a momentum oscillator that compares the magnitude of recent gains to the magnitude of recent losses and turns that information into a value that ranges from 0 - 100. A security is considered overbought when the RSI is above 70 and oversold when it is below 30. 
    /// </summary>
    public class RelativeStrengthIndexIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the integer number representing the number of periods to take into account when calculating the indicator. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                // The key "period" is shared with the rate-of-change and price channel models. The
                // builder never assigns null.
                SetInt("period", value);
            }
        }

    }
}
