using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize an WilliamsPercentRIndicator
    /// </summary>
    public class WilliamsPercentRIndicatorModel : StrategyBasedIndicatorModel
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
                return this.GetInt("period");
            }
            set
            {
                // A null assignment goes to SetInt as is; that call decides whether the key is
                // removed.
                this.SetInt("period", value);
            }
        }
        #endregion
        #endregion
    }

}
