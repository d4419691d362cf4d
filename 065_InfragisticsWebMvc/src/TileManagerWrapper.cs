namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;
    using System.Web.Mvc;
    using Infragistics.Web.Mvc.Framework;

    /// <summary>
    /// Provides the ability to create and initialize a new <see cref="TileManagerModel"/> instance.
    /// </summary>
    public class TileManagerWrapper : LocalizationBaseWrapper<Infragistics.Web.Mvc.TileManagerModel, TileManagerWrapper>
    {
        private HtmlHelper _helper;

        #region Constructor

        /// <summary>
        /// Constructor for wrapper with HtmlHelper argument.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/>.</param>
        public TileManagerWrapper(HtmlHelper helper)
        {
            // helper is kept only for Render, where the renderer needs it to generate an ID when
            // none was set.
            _helper = helper;

            // Each wrapper starts with its own new model, so settings never carry over from one
            // wrapper to another.
            Model = new TileManagerModel(); 
        }
        #endregion

        #region ForTE

        /// <summary>
        /// Implements <see cref="TileManagerModel.ID" />.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ID(string id)
        {
            // A null or empty ID makes the renderer generate one. A set ID becomes "#id" in the
            // startup script, so it must be free of jQuery selector characters.
            this.Model.ID = id;
            return this;
        }
        /// <summary>
        /// Implements <see cref="TileManagerModel.HtmlAttributes" />.
        /// </summary>
        /// <param name="htmlAttributes">The HtmlAttributes.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // These attributes go onto the generated div only. They are ignored when rendering
            // into an existing element, and an "id" entry does not replace ID.
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.Width" />.
        /// </summary>
        /// <param name="width">The width</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper Width(int? width)
        {
            this.Model.Width = width;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.Height" />.
        /// </summary>
        /// <param name="height">The height</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper Height(int? height)
        {
            this.Model.Height = height;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ColumnWidth" />.
        /// </summary>
        /// <param name="columnWidth">The columnWidth</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ColumnWidth(int? columnWidth)
        {
            // The int? overloads set one value shared by every column or row. The List<string>
            // overloads below set one value per column or row.
            this.Model.ColumnWidth = columnWidth;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ColumnHeight" />.
        /// </summary>
        /// <param name="columnHeight">The columnHeight</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ColumnHeight(int? columnHeight)
        {
            this.Model.ColumnHeight = columnHeight;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ColumnWidth" />.
        /// </summary>
        /// <param name="columnsWidth">List of columns widths.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ColumnWidth(List<string> columnsWidth)
        {
            // The list goes through AddOption under the same "columnWidth" key the int?
            // ColumnWidth property uses, so both forms set the same option.
            this.Model.AddOption("columnWidth", columnsWidth);
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ColumnHeight" />.
        /// </summary>
        /// <param name="columnsHeight">List of columns heights.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ColumnHeight(List<string> columnsHeight)
        {
            // Same as the width overload: the list is stored under the "columnHeight" key, the key
            // of the int? ColumnHeight property.
            this.Model.AddOption("columnHeight", columnsHeight);
            return this;
        }       

        /// <summary>
        /// Implements <see cref="TileManagerModel.Cols" />.
        /// </summary>
        /// <param name="cols">The cols</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper Cols(int? cols)
        {
            this.Model.Cols = cols;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.Rows" />.
        /// </summary>
        /// <param name="rows">The rows</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper Rows(int? rows)
        {
            this.Model.Rows = rows;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.MarginLeft" />.
        /// </summary>
        /// <param name="marginLeft">The marginLeft</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper MarginLeft(int? marginLeft)
        {
            this.Model.MarginLeft = marginLeft;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.RearrangeItems" />.
        /// </summary>
        /// <param name="rearrangeItems">The rearrangeItems</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper RearrangeItems(bool? rearrangeItems)
        {
            this.Model.RearrangeItems = rearrangeItems;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.MarginTop" />.
        /// </summary>
        /// <param name="marginTop">The marginTop</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper MarginTop(int? marginTop)
        {
            this.Model.MarginTop = marginTop;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.Items" />.
        /// </summary>
        /// <param name="builderAction">The LayoutConfigurationItemBuilder delegate. Used to build <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem">LayoutConfigurationItems</see></param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper Items(System.Action<LayoutConfigurationItemBuilder> builderAction)
        {
            // Items clears the model's list before building, so a second Items call replaces the
            // first set. builderAction must not be null, because the clear has already run before
            // Invoke.
            Model.Items.Clear();

            LayoutConfigurationItemBuilder builder = new LayoutConfigurationItemBuilder(Model.Items);

            builderAction.Invoke(builder);

            return this;
        }
        /// <summary>
        /// Implements <see cref="TileManagerModel.DataSource" />.
        /// </summary>
        /// <param name="dataSource">The dataSource</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper DataSource(object dataSource)
        {
            // Only the object is stored here. DataBind must come after this call, because it
            // throws while DataSource is still null. It must also come before Render, because
            // Render serializes the model at that moment.
            this.Model.DataSource = dataSource;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.MinimizedState" />.
        /// </summary>
        /// <param name="minimizedState">The minimizedState</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper MinimizedState(string minimizedState)
        {
            // The state strings are stored as given; only TileManager.TileStates values are
            // meaningful to the widget.
            Model.MinimizedState = minimizedState;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.MaximizedState" />.
        /// </summary>
        /// <param name="maximizedState">The maximizedState</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper MaximizedState(string maximizedState)
        {
            Model.MaximizedState = maximizedState;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.MaximizedTileIndex" />.
        /// </summary>
        /// <param name="maximizedTileIndex">The maximizedTileIndex</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper MaximizedTileIndex(string maximizedTileIndex)
        {
            Model.MaximizedTileIndex = maximizedTileIndex;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.TileSelector" />.
        /// </summary>
        /// <param name="tileSelector">The tileSelector</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper TileSelector(string tileSelector)
        {
            // TileSelector and PreventMaximizingSelector are jQuery selectors passed as strings,
            // so they are checked only when the browser evaluates them.
            Model.TileSelector = tileSelector;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.RightPanelCols" />.
        /// </summary>
        /// <param name="rightPanelCols">The rightPanelCols</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper RightPanelCols(int? rightPanelCols)
        {
            Model.RightPanelCols = rightPanelCols;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.RightPanelTilesWidth" />.
        /// </summary>
        /// <param name="rightPanelTilesWidth">The rightPanelTilesWidth</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper RightPanelTilesWidth(string rightPanelTilesWidth)
        {
            Model.RightPanelTilesWidth = rightPanelTilesWidth;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.RightPanelTilesHeight" />.
        /// </summary>
        /// <param name="rightPanelTilesHeight">The rightPanelTilesHeight</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper RightPanelTilesHeight(string rightPanelTilesHeight)
        {
            Model.RightPanelTilesHeight = rightPanelTilesHeight;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ShowRightPanelScroll" />.
        /// </summary>
        /// <param name="showRightPanelScroll">The showRightPanelScroll</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ShowRightPanelScroll(bool? showRightPanelScroll)
        {
            Model.ShowRightPanelScroll = showRightPanelScroll;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.SplitterOptions"/>.
        /// </summary>
        /// <param name="wrapperAction">Wrapper builder action.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper SplitterOptions(System.Action<TileManagerSplitterOptionsWrapper> wrapperAction)
        {
            // A null action removes the splitter settings by storing null. Otherwise the action
            // edits the options object the model already holds, and nothing is reset first.
            if (wrapperAction == null)
            {
                this.Model.SplitterOptions = null;
            }
            else
            {
                var wrapper = new TileManagerSplitterOptionsWrapper(this.Model.SplitterOptions);
                wrapperAction.Invoke(wrapper);
            }

            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.PreventMaximizingSelector" />.
        /// </summary>
        /// <param name="preventMaximizingSelector">The preventMaximizingSelector.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper PreventMaximizingSelector(string preventMaximizingSelector)
        {
            this.Model.PreventMaximizingSelector = preventMaximizingSelector;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.AnimationDuration" />.
        /// </summary>
        /// <param name="animationDuration">The AnimationDuration.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper AnimationDuration(int? animationDuration)
        {
            // AnimationDuration has no range check here; zero or negative values are passed on as
            // given.
            this.Model.AnimationDuration = animationDuration;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.DataSourceUrl" />.
        /// </summary>
        /// <param name="dataSourceUrl">The DataSourceUrl.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper DataSourceUrl(string dataSourceUrl)
        {
            // DataSourceUrl and the request and response options below are stored as strings only.
            // DataBind never reads them; it binds only the in-memory DataSource.
            this.Model.DataSourceUrl = dataSourceUrl;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ResponseDataKey" />.
        /// </summary>
        /// <param name="responseDataKey">The ResponseDataKey.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ResponseDataKey(string responseDataKey)
        {
            this.Model.ResponseDataKey = responseDataKey;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ResponseDataType" />.
        /// </summary>
        /// <param name="responseDataType">The ResponseDataType.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ResponseDataType(string responseDataType)
        {
            this.Model.ResponseDataType = responseDataType;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.DataSourceType" />.
        /// </summary>
        /// <param name="dataSourceType">The DataSourceType.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper DataSourceType(string dataSourceType)
        {
            this.Model.DataSourceType = dataSourceType;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.RequestType" />.
        /// </summary>
        /// <param name="requestType">The RequestType.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper RequestType(string requestType)
        {
            this.Model.RequestType = requestType;
            return this;
        }

        /// <summary>
        /// Implements <see cref="TileManagerModel.ResponseContentType" />.
        /// </summary>
        /// <param name="responseContentType">The ResponseContentType.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ResponseContentType(string responseContentType)
        {
            this.Model.ResponseContentType = responseContentType;
            return this;
        }
        #endregion


        #region Client Events and DataBind
        /// <summary>
        /// Defines the <see cref="TileManagerModel.ClientEvents" /> property
        /// </summary>
        /// <param name="clientEvents">The client events to set on the model.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Handler strings are client-side script and are not checked on the server.
            this.Model.ClientEvents = clientEvents;
            return this;
        }

        /// <summary>
        /// Defines the <see cref="TileManagerModel.AddClientEvent" /> method
        /// </summary>
        /// <param name="eventName">A valid event.</param>
        /// <param name="eventHandler">Client-side function (as a string used as the callback handler)</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper AddClientEvent(string eventName, string eventHandler)
        {
            this.Model.AddClientEvent(eventName, eventHandler);
            return this;
        }

        /// <summary>
        /// Defines the <see cref="TileManagerModel.DataBind"/> method
        /// </summary>
        /// <returns>This wrapper instance</returns>
        public TileManagerWrapper DataBind()
        {
            // Throws when DataSource is neither IEnumerable nor IQueryable, including when it is
            // null. If called more than once, only the first call serializes the data.
            Model.DataBind();
            return this;
        }
        #endregion

        /// <summary>
        /// Wraps the <see cref="TileManagerModel"/> and TileManagerRenderer to create a <see cref = "MvcHtmlString"/>
        /// </summary>
        /// <returns>
        /// An <see cref="MvcHtmlString"/> object containing the representation of an igTileManager control
        /// </returns>
        public MvcHtmlString Render()
        {
            // A new renderer is built on each call. Because the renderer writes a generated ID
            // back into Model, a second Render reuses that ID rather than creating another.
            TileManagerRenderer renderer = new TileManagerRenderer(_helper, Model);

            // MvcHtmlString marks the markup as already encoded, so Razor writes it out without
            // escaping it a second time.
            return MvcHtmlString.Create(renderer.Render());
        }
    }
}
