using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's column hiding feature (GridFeatureBuilder).
    /// </summary>
    public class GridHidingWrapper : LocalizationFeatureWrapper<GridHiding, GridHidingWrapper>
    {
        /// <summary>
        /// The feature object itself; every method below writes to it and returns this wrapper so
        /// the calls chain.
        /// </summary>
        public GridHiding Hiding
        {
            get { return _component; }
        }

        public GridHidingWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        /// <summary>
        /// Assigns the whole client event map at once, while AddClientEvent passes one event and
        /// its handler.
        /// </summary>
        public GridHidingWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            _component.ClientEvents = clientEvents;
            return this;
        }

        public GridHidingWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
