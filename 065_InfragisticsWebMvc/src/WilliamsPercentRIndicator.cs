using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays WilliamsPercentR based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class WilliamsPercentRIndicator<T> : StrategyBasedIndicator<T, WilliamsPercentRIndicatorModel, WilliamsPercentRIndicator<T>>
        where T : class
    {

        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        /// <param name="period">
        /// An <code>int</code>  indicating the number of days to use in the calculation for the indicator series. (default is 10).
        /// </param>
        public WilliamsPercentRIndicator<T> Period(int period)
        {
            // The value is stored as given; zero and negative values are accepted.
            this.Model.Period = period;
            return this; 
        }
    }

    /// <summary>
    /// A model for the <code>WilliamsPercentRIndicator</code> object options.
    /// </summary>
    public class WilliamsPercentRIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        [JsonProperty("period")]
        public int? Period { 
            // Nullable so an unset period stays distinct from an explicit one; the JSON name must
            // match the "period" storage key.
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
