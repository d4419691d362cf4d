using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's column fixing feature (GridFeatureBuilder).
    /// </summary>
    public class GridColumnFixingWrapper : LocalizationFeatureWrapper<GridColumnFixing, GridColumnFixingWrapper>
    {
        /// <summary>
        /// The feature instance that the builder methods below configure.
        /// </summary>
        public GridColumnFixing ColumnFixing
        {
            get { return _component; }
        }

        public GridColumnFixingWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        public GridColumnFixingWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Replaces the whole handler map, dropping handlers added earlier with AddClientEvent.
            _component.ClientEvents = clientEvents;
            return this;
        }

        public GridColumnFixingWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
