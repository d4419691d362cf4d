using System;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The Relative Strength Index (RSI) index is a momentum oscillator that compares the magnitude of recent gains to the magnitude of recent losses and turns that information into a value that ranges from 0 - 100. A security is considered overbought when the RSI is above 70 and oversold when it is below 30. 
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this indicator.
    /// </typeparam>
    public class RelativeStrengthIndexIndicator<T> : StrategyBasedIndicator<T, RelativeStrengthIndexIndicatorModel, RelativeStrengthIndexIndicator<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the integer number representing the number of periods to take into account when calculating the indicator.
        /// </summary>
        public RelativeStrengthIndexIndicator<T> Period(int period)
        {
            // Like the other period builders, this stores the int unchecked. Zero or negative
            // values are not rejected here.
            Model.Period = period;
            return this;
        }

    }
}
