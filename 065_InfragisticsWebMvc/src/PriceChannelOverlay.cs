using System;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The indicator displays the highest price within a configurable set of periods and the lowest price in a configurable set of periods. The price channel is simordinately different and it is predicated to have a higher predictive value over some countertrend systems like the Commodity Channel Index indicator.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this overlay
    /// </typeparam>
    public class PriceChannelOverlay<T> : FinancialOverlay<T, PriceChannelOverlayModel, PriceChannelOverlay<T>>
        where T : class
    {
        /// <summary>
        /// Gets or sets the number of periods to take into account when calculating the Price Channel.
        /// </summary>
        public PriceChannelOverlay<T> Period(int period)
        {
            // The period goes into the model unchecked, so zero or negative counts are not
            // rejected in this method. A later call overwrites the earlier value.
            Model.Period = period;
            return this;
        }

    }
}
