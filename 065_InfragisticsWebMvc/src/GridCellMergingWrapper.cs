using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's cell merging feature (GridFeatureBuilder).
    /// </summary>
    public class GridCellMergingWrapper : LocalizationFeatureWrapper<GridCellMerging, GridCellMergingWrapper>
    {
        /// <summary>
        /// The feature instance that the builder methods below configure.
        /// </summary>
        public GridCellMerging CellMerging
        {
            get { return _component; }
        }

        public GridCellMergingWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        public GridCellMergingWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Replaces the whole handler map, dropping handlers added earlier with AddClientEvent.
            _component.ClientEvents = clientEvents;
            return this;
        }

        public GridCellMergingWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
