using System;
using System.Collections.Generic;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid.GroupBy;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configures the grid's group by feature (GridFeatureBuilder.GroupBy()).
    /// </summary>
    public class GridGroupByWrapper : LocalizationFeatureWrapper<GridGroupBy, GridGroupByWrapper>
    {
        public GridGroupBy GroupBy
        {
            get { return _component; }
        }

        public GridGroupByWrapper Type(OpType type)
        {
            _component.Type = type;
            return this;
        }

        public GridGroupByWrapper InitialExpand(bool initialExpand)
        {
            _component.InitialExpand = initialExpand;
            return this;
        }

        public GridGroupByWrapper GroupByAreaVisibility(GroupAreaVisibility visibility)
        {
            _component.GroupByAreaVisibility = visibility;
            return this;
        }

        public GridGroupByWrapper PagingMode(GroupByPagingMode mode)
        {
            _component.PagingMode = mode;
            return this;
        }

        /// <summary>
        /// Names the columns grouped at first (IsGroupBy) or not to be grouped (AllowGrouping false).
        /// </summary>
        public GridGroupByWrapper ColumnSettings(Action<List<GroupByColumnSetting>> settings)
        {
            // The action gets the feature's own list and edits it in place. Nothing is copied, and
            // a null action throws.
            settings(_component.ColumnSettings);
            return this;
        }

        public GridGroupByWrapper Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this;
        }

        public GridGroupByWrapper AddClientEvent(string eventName, string eventHandler)
        {
            // Adds one handler and keeps those added before.
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }
    }
}
