using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays StochRSI based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class StochRSIIndicator<T> : StrategyBasedIndicator<T, StochRSIIndicatorModel, StochRSIIndicator<T>>
        where T : class
    {

        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        /// <param name="period">
        /// An <code>int</code>  indicating the number of days to use in the calculation for the indicator series. (default is 14).
        /// </param>
        public StochRSIIndicator<T> Period(int period)
        {
            // Any int is stored as given, including zero or negative values.
            this.Model.Period = period;
            return this; 
        }
    }

    /// <summary>
    /// A model for the <code>StochRSIIndicator</code> object options.
    /// </summary>
    public class StochRSIIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        [JsonProperty("period")]
        public int? Period { 
            // The nullable type keeps an unset period distinct from an explicit one; JSON name and
            // GetInt/SetInt key must stay the same string.
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
