using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays StandardDeviation based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class StandardDeviationIndicator<T> : StrategyBasedIndicator<T, StandardDeviationIndicatorModel, StandardDeviationIndicator<T>>
        where T : class
    {

        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        /// <param name="period">
        /// An <code>int</code>  indicating the number of days to use in the calculation for the indicator series. (default is 14).
        /// </param>
        public StandardDeviationIndicator<T> Period(int period)
        {
            // Any int is stored as given, zero and negative values included.
            this.Model.Period = period;
            return this; 
        }
    }

    /// <summary>
    /// A model for the <code>StandardDeviationIndicator</code> object options.
    /// </summary>
    public class StandardDeviationIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        [JsonProperty("period")]
        public int? Period { 
            // Nullable, so a series that never calls Period can be told apart from one set
            // explicitly; the JSON name and storage key stay "period".
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
