using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays TRIX based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class TRIXIndicator<T> : StrategyBasedIndicator<T, TRIXIndicatorModel, TRIXIndicator<T>>
        where T : class
    {

        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        /// <param name="period">
        /// An <code>int</code>  indicating the number of days to use in the calculation for the indicator series. (default is 14).
        /// </param>
        public TRIXIndicator<T> Period(int period)
        {
            // The value is stored unchanged, zero and negative included.
            this.Model.Period = period;
            return this; 
        }
    }

    /// <summary>
    /// A model for the <code>TRIXIndicator</code> object options.
    /// </summary>
    public class TRIXIndicatorModel : StrategyBasedIndicatorModel
    {
        /// <summary>
        /// Gets or sets the number of days to use in the calculation for the indicator series.
        /// </summary>
        [JsonProperty("period")]
        public int? Period { 
            // Nullable so an unset period stays distinct from an explicit one; the JSON name and
            // the GetInt/SetInt key are both "period".
            get { return GetInt("period"); }
            set { SetInt("period", value); }
        }
    }
}
