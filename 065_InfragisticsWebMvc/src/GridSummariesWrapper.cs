using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's summaries feature (GridFeatureBuilder.Summaries()).
    /// </summary>
    public class GridSummariesWrapper : LocalizationFeatureWrapper<GridSummaries, GridSummariesWrapper>
    {
        /// <summary>
        /// The feature object itself; every method below writes to it and returns this wrapper so
        /// the calls chain.
        /// </summary>
        public GridSummaries Summaries
        {
            get { return _component; }
        }

        /// <summary>
        /// Type and ShowSummariesButton take non-nullable values, so this wrapper cannot set them
        /// back to null; only Inherit accepts null.
        /// </summary>
        public GridSummariesWrapper Type(OpType type)
        {
            _component.Type = type;
            return this;
        }

        public GridSummariesWrapper ShowSummariesButton(bool show)
        {
            _component.ShowSummariesButton = show;
            return this;
        }

        public GridSummariesWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        public GridSummariesWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
