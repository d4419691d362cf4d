using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's multi-column headers feature (GridFeatureBuilder).
    /// </summary>
    public class GridMultiColumnHeadersWrapper : LocalizationFeatureWrapper<GridMultiColumnHeaders, GridMultiColumnHeadersWrapper>
    {
        /// <summary>
        /// The feature object itself; every method below writes to it and returns this wrapper so
        /// the calls chain in one expression.
        /// </summary>
        public GridMultiColumnHeaders MultiColumns
        {
            get { return _component; }
        }

        public GridMultiColumnHeadersWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        /// <summary>
        /// Assigns the whole client event map at once, while AddClientEvent passes one event and
        /// its handler.
        /// </summary>
        public GridMultiColumnHeadersWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            _component.ClientEvents = clientEvents;
            return this;
        }

        public GridMultiColumnHeadersWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
