using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains data used to serialize an TRIXIndicator
    /// </summary>
    public class TRIXIndicatorModel : StrategyBasedIndicatorModel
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
                this.SetInt("period", value);
            }
        }
        #endregion
        #endregion
    }

}
