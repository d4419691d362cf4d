using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Grid;

using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A self-referencing generic: TOut is the concrete wrapper, so each setter can return it and
    /// chained calls keep the derived type.
    /// </summary>
    public abstract class BaseGridWrapper<T, TOut> : LocalizationBaseWrapper<T, TOut>
        where T : GridModel, new()
        where TOut : BaseGridWrapper<T, TOut>
    {
        /// <summary>
        /// Renders the grid
        /// </summary>
        /// <returns>MvcHtmlString</returns>
        public abstract MvcHtmlString Render();

        /// <summary>
        /// Sets ID for the wrapped control
        /// </summary>
        /// <param name="id">ID of the control</param>
        /// <returns></returns>
        public TOut ID(string id)
        {
            // Stored as given; no check for null or duplicate ids happens here.
            this.Model.ID = id;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets custom HTML attributes for the Grid.
        /// </summary>
        /// <param name="htmlAttributes">Key value pairs used as custom html attributes for the Grid</param>
        /// <returns></returns>
        public TOut HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // Replaces any attributes set before; the dictionary reference is stored as passed.
            this.Model.HtmlAttributes = htmlAttributes;
            return this as TOut;
        }

        /// <summary>
        /// Sets the width of the grid.
        /// </summary>
        /// <param name="width">Width of the grid</param>
        /// <returns></returns>
        public TOut Width(string width)
        {
            // A string, so units such as px or a percent pass through to the model unchanged.
            this.Model.Width = width;
            return this as TOut;
        }

        /// <summary>
        /// Sets the height of the grid/
        /// </summary>
        /// <param name="height">Height of the grid.</param>
        /// <returns></returns>
        public TOut Height(string height)
        {
            this.Model.Height = height;
            return this as TOut;
        }


        /// <summary>
        /// Sets the average row height in pixels for the purpose of calculation totol height for virtual grid rows when virtualizationMode is set to Continuous.
        /// </summary>
        /// <param name="avgRowHeight">Average row height in pixels.</param>
        /// <returns></returns>
        public TOut AvgRowHeight(string avgRowHeight)
        {
            // Stored as a string, as with Width, with no parsing here.
            this.Model.AvgRowHeight = avgRowHeight;
            return this as TOut;
        }

        /// <summary>
        /// Sets whether the height of the grid should be adjusted to how many rows the grid can fit based on the combined heihgt of the headers and all the rows.
        /// </summary>
        /// <param name="autoAdjustHeight">Auto-adjust height.</param>
        /// <returns></returns>
        public TOut AutoAdjustHeight(bool autoAdjustHeight)
        {
            this.Model.AutoAdjustHeight = autoAdjustHeight;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a default column width in the grid, once the columns are shown in the grid.
        /// </summary>
        /// <param name="defaultWidth"></param>
        /// <returns></returns>
        public TOut DefaultColumnWidth(string defaultWidth)
        {
            this.Model.DefaultColumnWidth = defaultWidth;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the grid will be generating its columns.
        /// </summary>
        /// <param name="autoGenerateColumns"></param>
        /// <returns></returns>
        public TOut AutoGenerateColumns(bool autoGenerateColumns)
        {
            this.Model.AutoGenerateColumns = autoGenerateColumns;
            return this as TOut;
        }


        /// <summary>
        /// Sets whether the grid is virtualized.
        /// </summary>
        /// <param name="virtualization">Virtualization state.</param>
        /// <returns></returns>
        public TOut Virtualization(bool virtualization)
        {
            // Sets only this flag; VirtualizationMode, RowVirtualization and ColumnVirtualization
            // are separate settings.
            this.Model.Virtualization = virtualization;
            return this as TOut;
        }



        /// <summary>
        /// Gets or sets a boolean value that indicates whether the height of a virtual row will be adjusted to fit the largest column width.
        /// </summary>
        /// <param name="adjustVirtualHeights"></param>
        /// <returns></returns>
        public TOut AdjustVirtualHeights(bool? adjustVirtualHeights)
        {
            // Nullable: null leaves the option unset in the model.
            this.Model.AdjustVirtualHeights = adjustVirtualHeights;
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets a boolean value that indciates whether the main grid will use alternate row styles when using a grid with virtualization.
        /// </summary>
        /// <param name="alternateRowStyles"></param>
        /// <returns></returns>
        public TOut AlternateRowStyles(bool? alternateRowStyles)
        {
            // Nullable: null leaves the option unset in the model.
            this.Model.AlternateRowStyles = alternateRowStyles;
            return this as TOut;
        }

        /// <summary>
        /// Sets the average column width in pixels for the purpose of calculation totol height for virtual grid rows when virtualizationMode is set to Continuous.
        /// </summary>
        /// <param name="avgColumnWidth">Average row height in pixels.</param>
        /// <returns></returns>
        public TOut AvgColumnWidth(string avgColumnWidth)
        {
            // Stored as a string with no parsing, like AvgRowHeight.
            this.Model.AvgColumnWidth = avgColumnWidth;
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets the DataSourceType of the Grid
        /// </summary>
        /// <param name="dataSourceType"></param>
        /// <returns></returns>
        public TOut DataSourceType(string dataSourceType)
        {
            this.Model.DataSourceType = dataSourceType;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the autofit last column setting
        /// </summary>
        /// <param name="autofitLastColumn"></param>
        /// <returns></returns>
        public TOut AutofitLastColumn(bool autofitLastColumn)
        {
            this.Model.AutofitLastColumn = autofitLastColumn;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether grid is virtualizing
        /// </summary>
        /// <param name="virtualizationMode"></param>
        /// <returns></returns>
        public TOut VirtualizationMode(VirtualizationMode virtualizationMode)
        {
            this.Model.VirtualizationMode = virtualizationMode;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that specifies if the horizontal grid being row virtualized
        /// </summary>
        /// <param name="virtualization"></param>
        /// <returns></returns>
        public TOut RowVirtualization(bool virtualization)
        {
            this.Model.RowVirtualization = virtualization;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that specifies if the horizontal grid being column virtualized
        /// </summary>
        /// <param name="virtualization"></param>
        /// <returns></returns>
        public TOut ColumnVirtualization(bool virtualization)
        {
            this.Model.ColumnVirtualization = virtualization;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that specifies the templating engine used to implement templates in the grid
        /// </summary>
        /// <param name="templatingEngine"></param>
        /// <returns></returns>
        public TOut TemplatingEngine(GridTemplatingEngine templatingEngine)
        {
            this.Model.TemplatingEngine = templatingEngine;
            return this as TOut;
        }

        /// <summary>
        /// DataSource set for grid model
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public TOut DataSource(object dataSource)
        {
            // The object reference is stored as given; no data is read until DataBind or
            // rendering.
            this.Model.DataSource = dataSource;
            return this as TOut;
        }

        /// <summary>
        /// Sets an URL on which the REST call will be performed
        /// </summary>
        /// <param name="dataSourceUrl">The URL</param>
        /// <returns></returns>
        public TOut DataSourceUrl(string dataSourceUrl)
        {
            // Stored as given, with no URL validation.
            Model.DataSourceUrl = dataSourceUrl;
            return this as TOut;
        }

        /// <summary>
        /// Sets the type of the client-side data source
        /// </summary>
        /// <param name="type">The client data source type</param>
        /// <returns></returns>
        public TOut ClientDataSourceType(ClientDataSourceType type)
        {
            this.Model.ClientDataSourceType = type;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a JSON element name which is the root of the result data
        /// </summary>
        /// <param name="responseDataKey">JSON element name</param>
        /// <returns></returns>
        public TOut ResponseDataKey(string responseDataKey)
        {
            this.Model.ResponseDataKey = responseDataKey;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the primary key column for the grid
        /// </summary>
        /// <param name="primaryKey">The name of the column that will be used as primary key column for grid's RecordsManager</param>
        /// <returns></returns>
        public TOut PrimaryKey(string primaryKey)
        {
            // Only the column name is stored; no check is made that such a column exists.
            this.Model.PrimaryKey = primaryKey;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the foreign key column for the grid
        /// </summary>
        /// <param name="foreignKey">The name of the column that will be used as a foreign key column for grid's RecordsManager</param>
        /// <returns></returns>
        public TOut ForeignKey(string foreignKey)
        {
            // Only the column name is stored, as for PrimaryKey.
            this.Model.ForeignKey = foreignKey;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets whether the header row will be showed as column headers in the grid, once the columns are shown in the grid
        /// </summary>
        /// <param name="showHeader"></param>
        /// <returns></returns>
        public TOut ShowHeader(bool showHeader)
        {
            this.Model.ShowHeader = showHeader;
            return this as TOut;
        }


        /// <summary>
        /// Sets whether the grid has fixed headers.
        /// </summary>
        /// <param name="fixedHeaders">Whether the grid will have fixed headers if it is virtualized.</param>
        /// <returns></returns>
        public TOut FixedHeaders(bool fixedHeaders)
        {
            this.Model.FixedHeaders = fixedHeaders;
            return this as TOut;
        }


        /// <summary>
        /// Sets whether the footers in the grid are fixed.
        /// </summary>
        /// <param name="fixedFooters">Whether the footers in the grid will be fixed if the grid is virtualized.</param>
        /// <returns></returns>
        public TOut FixedFooters(bool fixedFooters)
        {
            Model.FixedFooters = fixedFooters;
            return this as TOut;
        }


        /// <summary>
        /// Sets the caption for the Grid.
        /// </summary>
        /// <param name="caption">A string that will be added as a caption.</param>
        /// <returns></returns>
        public TOut Caption(string caption)
        {
            this.Model.Caption = caption;
            return this as TOut;
        }

        /// <summary>
        /// sets the taborder index of the element for the purpose of tabbing through (navigating each focusable element within the webpage)
        /// </summary>
        /// <param name="tabIndex"></param>
        /// <returns></returns>
        public TOut TabIndex(int tabIndex)
        {
            // Stored as given with no range check, so negative values pass through unchanged.
            this.Model.TabIndex = tabIndex;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the grid will be rendered with markup necessary for accessibility.
        /// </summary>
        /// <param name="accessibilityRendering"></param>
        /// <returns></returns>
        public TOut AccessibilityRendering(bool accessibilityRendering)
        {
            this.Model.AccessibilityRendering = accessibilityRendering;
            return this as TOut;
        }

        /// <summary>
        /// Sets a local schema definition transformation if a remote transformation is not present
        /// </summary>
        /// <param name="localSchemaTransform"></param>
        /// <returns></returns>
        public TOut LocalSchemaTransform(bool localSchemaTransform)
        {
            this.Model.LocalSchemaTransform = localSchemaTransform;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets whether to generate JSON data response in compact mode or expanded mode (default is true)
        /// </summary>
        /// <param name="compact"></param>
        /// <returns></returns>
        public TOut GenerateCompactJSONResponse(bool compact)
        {
            // Stored on the model; the wrapper itself has no default.
            this.Model.GenerateCompactJSONResponse = compact;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the update URL which is used when making Save/UpdateData requests
        /// </summary>
        /// <param name="url">The URL to use to send data.</param>
        /// <returns></returns>
        public TOut UpdateUrl(string url)
        {
            // Stored as given, with no URL validation.
            Model.UpdateUrl = url;
            return this as TOut;
        }

        /// <summary>
        /// Sets the settings for REST requests to the data source
        /// </summary>
        /// <param name="builder">RestSettingBuilder</param>
        /// <returns></returns>
        public TOut RestSettings(Action<RestSettingBuilder<T>> builder)
        {
            // The builder is typed on the model type T, not on a row type, and the settings from
            // the previous call are replaced.
            RestSettingBuilder<T> rbuilder = new RestSettingBuilder<T>();
            builder(rbuilder);
            Model.RestSettings = rbuilder.Settings;

            return this as TOut;
        }

        /// <summary>
        /// Sets whether rest call is being performed
        /// </summary>
        /// <param name="rest"></param>
        /// <returns></returns>
        public TOut Rest(bool rest)
        {
            Model.Rest = rest;
            return this as TOut;
        }

        /// <summary>
        /// Sets whether odata is being was performed
        /// </summary>
        /// <param name="odata">Whether odata was performed</param>
        /// <returns></returns>
        public TOut OData(bool odata)
        {
            Model.OData = odata;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the grid will be committing data immediately after making an edit operation. When enabled, data will be submitted to the server immediately upon making an edit instead of batched.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public TOut AutoCommit(bool enable)
        {
            // Stored on the model; the wrapper only passes the flag through.
            this.Model.AutoCommit = enable;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the grid will be aggregating data transactions for multiple cells and columns when updating.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public TOut AggregateTransactions(bool enable)
        {
            this.Model.AggregateTransactions = enable;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets value that indicates auto format for Grid
        /// </summary>
        /// <param name="autoFormat"></param>
        /// <returns></returns>
        public TOut AutoFormat(GridAutoFormat autoFormat)
        {
            this.Model.AutoFormat = autoFormat;
            return this as TOut;
        }


        /// <summary>
        /// Sets all the data needed to configure the control.
        /// </summary>
        public TOut DataBind()
        {
            // Runs the model's binding when it is called, so DataSource and related settings
            // should be set before this call.
            this.Model.DataBind();
            return this as TOut;
        }

        /// <summary>
        /// Sets the tooltip for the expand buttons in the grid
        /// </summary>
        /// <param name="tooltip">The tooltip for the expand buttons</param>
        /// <returns></returns>
        public TOut ExpandTooltip(string tooltip)
        {
            this.Model.ExpandTooltip = tooltip;
            return this as TOut;
        }
        /// <summary>
        /// Sets the tooltip for the collapse buttons in the grid
        /// </summary>
        /// <param name="tooltip">The tooltip for the collapse buttons</param>
        /// <returns></returns>
        public TOut CollapseTooltip(string tooltip)
        {
            this.Model.CollapseTooltip = tooltip;
            return this as TOut;
        }

        /// <summary>
        /// Sets the width of the column which holds the collapse and expand buttons
        /// </summary>
        /// <param name="width">The width of the column which holds the collapse and expand buttons</param>
        /// <returns></returns>
        public TOut ExpandColWidth(string width)
        {
            this.Model.ExpandColWidth = width;
            return this as TOut;
        }

        /// <summary>
        /// Sets the boolean value which determine if collapse and expand animations will be used in the grid.
        /// </summary>
        /// <param name="animations">Use collapse and expand animations.</param>
        /// <returns></returns>
        public TOut ExpandCollapseAnimations(bool? animations)
        {
            // Nullable: null leaves the option unset.
            this.Model.ExpandCollapseAnimations = animations;
            return this as TOut;
        }

        /// <summary>
        /// Sets the duration of the animation for expand/collapse of rows.
        /// </summary>
        /// <param name="duration">The filter drop-down expand/collapse animation duration.</param>
        /// <returns></returns>
        public TOut AnimationDuration(int? duration)
        {
            // Nullable and stored as given; null leaves it unset.
            this.Model.AnimationDuration = duration;
            return this as TOut;
        }



        /// <summary>
        /// Gets or sets the initial row expand depth.
        /// </summary>
        /// <param name="initialExpandDepth"></param>
        /// <returns></returns>
        public TOut InitialExpandDepth(int initialExpandDepth)
        {
            // Stored as given with no range check.
            this.Model.InitialExpandDepth = initialExpandDepth;
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets a value that indicates whether the checkboxes will be rendered for each row of the child grid.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public TOut RenderCheckboxes(bool enable)
        {
            this.Model.RenderCheckboxes = enable;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the DataMember of the Grid
        /// </summary>
        /// <param name="dataMember"></param>
        /// <returns></returns>
        public TOut DataMember(string dataMember)
        {
            this.Model.DataMember = dataMember;
            return this as TOut;
        }

        /// <summary>
        /// Enables/disables the hover styles for the whole grid
        /// </summary>
        /// <param name="enable">A boolean value indicating whether hover styles will be enabled.</param>
        /// <returns></returns>
        public TOut EnableHoverStyles(bool enable)
        {
            this.Model.EnableHoverStyles = enable;
            return this as TOut;
        }

        /// <summary>
        /// Sets a value indicating whether incoming dates from the data source will be converted to UTC before being rendered.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public TOut EnableUTCDates(bool enable)
        {
            this.Model.EnableUTCDates = enable;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the MergeUnboundColumns of the Grid
        /// </summary>
        /// <param name="mergeUnboundColumns"></param>
        /// <returns></returns>
        public TOut MergeUnboundColumns(bool mergeUnboundColumns)
        {
            this.Model.MergeUnboundColumns = mergeUnboundColumns;
            return this as TOut;
        }

        /// <summary>
        /// Whether the request will be jsonp or not.
        /// </summary>
        /// <param name="jsonpRequest"></param>
        /// <returns></returns>
        public TOut JsonpRequest(bool jsonpRequest)
        {
            this.Model.JsonpRequest = jsonpRequest;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets whether the grid realizes size changes of its container. This check time is constant and does not depend on the number of DataSource records.
        /// </summary>
        /// <param name="enableResizeContainerCheck"></param>
        /// <returns></returns>
        public TOut EnableResizeContainerCheck(bool enableResizeContainerCheck)
        {
            this.Model.EnableResizeContainerCheck = enableResizeContainerCheck;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the feature chooser icon display mode,which says wheather to display features in the way of icons or dropdown, it can be either Always visible or on mouse over.
        /// </summary>
        /// <param name="featureChooserIconDisplay"></param>
        /// <returns></returns>
        public TOut FeatureChooserIconDisplay(FeatureChooserIconDisplayMode featureChooserIconDisplay)
        {
            this.Model.FeatureChooserIconDisplay = featureChooserIconDisplay;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the request type of the ajax request which fetch the grid data
        /// </summary>
        /// <param name="requestType"></param>
        /// <returns></returns>
        public TOut RequestType(string requestType)
        {
            this.Model.RequestType = requestType;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the response content type of the ajax request which fetch the grid data
        /// </summary>
        /// <param name="responseContentType"></param>
        /// <returns></returns>
        public TOut ResponseContentType(string responseContentType)
        {
            this.Model.ResponseContentType = responseContentType;
            return this as TOut;
        }

        #region IGridModelWrapper Members
        /// <summary>
        /// UnboundValues as a Dictionary
        /// </summary>
        /// <param name="key">unbound value key</param>
        /// <param name="values">the values,as a dictionary</param>
        /// <returns></returns>
        public TOut SetUnboundValues(string key, Dictionary<object, object> values)
        {
            // Passed straight to the model; how repeated keys are handled is decided there.
            this.Model.SetUnboundValues(key, values);
            return this as TOut;
        }

        /// <summary>
        /// UnboundValues as a List
        /// </summary>
        /// <param name="key">unbound value key</param>
        /// <param name="values">the values, as a list</param>
        /// <returns></returns>
        public TOut SetUnboundValues(string key, List<object> values)
        {
            // The list overload of the call above, passed straight to the model the same way.
            this.Model.SetUnboundValues(key, values);
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets the client events.
        /// </summary>
        /// <param name="clientEvents"></param>
        /// <returns></returns>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Replaces the whole event dictionary, so events added before with AddClientEvent are
            // lost if this is called later.
            this.Model.ClientEvents = clientEvents;
            return this as TOut;
        }

        /// <summary>
        /// Sets the event handler for a client event
        /// </summary>
        /// <param name="eventName">Name of an event</param>
        /// <param name="eventHandler">Event handler for the event</param>
        /// <returns></returns>
        public TOut AddClientEvent(string eventName, string eventHandler)
        {
            // Adds to the model's current events; to keep both, call ClientEvents first.
            this.Model.AddClientEvent(eventName, eventHandler);
            return this as TOut;
        }
        #endregion
    }
}
