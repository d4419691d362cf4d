using System;

using System.Web.Mvc;

using Newtonsoft.Json;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The indicator displays the highest price within a configurable set of periods and the lowest price in a configurable set of periods. The price channel is simordinately different and it is predicated to have a higher predictive value over some countertrend systems like the Commodity Channel Index indicator.
    /// </summary>
    public class PriceChannelOverlayModel : FinancialOverlayModel
    {
        /// <summary>
        /// Gets or sets the number of periods to take into account when calculating the Price Channel. <p>Type: <see cref="System.Int32"/></p>
        /// </summary>
        public int? Period
        {
            get
            {
                return GetInt("period");
            }
            set
            {
                // The value is stored under "period", the same key the rate-of-change and RSI
                // indicator models use. Null can be assigned directly, though the builder never
                // does so.
                SetInt("period", value);
            }
        }

    }
}
