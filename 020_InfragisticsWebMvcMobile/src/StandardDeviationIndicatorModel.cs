using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize an StandardDeviationIndicator
    /// </summary>
    public class StandardDeviationIndicatorModel : StrategyBasedIndicatorModel
    {

        #region Properties

        #region Public

        /// <summary>
        /// Gets and sets the number of periods to use when computing for this indicator.
        /// </summary>
        public int? Period
        {
            get
            {
                // Null means the period was not set and the widget falls back to its own default.
                return this.GetInt("period");
            }
            set
            {
                this.SetInt("period", value);
            }
        }
        #endregion
        #endregion
    }

}
