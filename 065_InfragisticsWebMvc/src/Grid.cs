using System;
using System.Web;
using System.Collections.Generic;
using System.Collections;
using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// A fluent API wrapper for the <see cref="GridModel"/> class containing methods that set the
	/// properties of the model.
	/// </summary>
	/// <typeparam name="T">Type of data in the grid</typeparam>
	public class Grid<T> : IGrid<T> where T : class
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, and Render passes it to
		/// GridRenderer as it is.
		/// </summary>
		private HtmlHelper _helper;
		/// <summary>
		/// Initializes a new instance of <see cref="Grid&lt;T&gt;"/>
		/// </summary>
		/// <param name="helper"></param>
		public Grid (HtmlHelper helper)
		{
			// Kept here as well as on the model because Render hands this field, not the model's
			// copy, to GridRenderer.
			this._helper = helper;
			// Every setter below writes through Model, so it must exist before any fluent call is
			// made.
			this.Model = new GridModel ();
			// The parameterless constructor skips this step, so its model has no HtmlHelper unless
			// one is assigned later.
			this.Model.HtmlHelper = helper;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Grid&lt;T&gt;"/>
		/// </summary>
		public Grid ()
		{
			// The model is created without an HtmlHelper; Render will pass a null helper unless
			// Model is replaced with one that has it.
			this.Model = new GridModel ();
		}

		/// <summary>
		/// Gets the grid model
		/// </summary>
		public IGridModel Model { get; set; }

		/// <summary>
		/// Sets the grid id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IGrid<T> ID (string id)
		{
			// Each setter overwrites the model value, so when a chained call is repeated, the last
			// call wins.
			this.Model.ID = id;
			return this;
		}

		/// <summary>
		///  Specifies a dictionary object which adds additional HTML attributes to the Grid
		/// </summary>
		/// <param name="htmlAttributes"></param>
		/// <returns></returns>
		public IGrid<T> HtmlAttributes (IDictionary<string, object> htmlAttributes)
		{
			// The dictionary is stored by reference, so changes the caller makes to it afterwards
			// are still seen by the model.
			this.Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Specifies an <see cref="Action"/> to use with the <see cref="GridFeatureBuilder&lt;T&gt;"/>
		/// to configure the grid features
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public IGrid<T> Features (Action<GridFeatureBuilder<T>> builder)
		{
			// A fresh builder is used on every call, so calling Features twice replaces the
			// earlier features rather than adding to them.
			var featureBuilder = new GridFeatureBuilder<T> ();
			// A null builder action throws NullReferenceException here, before the model is
			// touched.
			builder.Invoke (featureBuilder);
			// Assigned only after the action has run, so the model never holds a half-configured
			// feature list.
			this.Model.Features = featureBuilder.Features;
			return this;
		}

		/// <summary>
		/// Specifies the width of the grid
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		public IGrid<T> Width (string width)
		{
			this.Model.Width = width;
			return this;
		}

		/// <summary>
		/// Specifies the height of the grid
		/// </summary>
		/// <param name="height"></param>
		/// <returns></returns>
		public IGrid<T> Height (string height)
		{
			this.Model.Height = height;
			return this;
		}

		/// <summary>
		/// Specifies the row height of the grid
		/// </summary>
		/// <param name="avgRowHeight"></param>
		/// <returns></returns>
		public IGrid<T> AvgRowHeight(string avgRowHeight)
		{
			// Passed as a string, so the unit is whatever the caller writes, for example "30px".
			this.Model.AvgRowHeight = avgRowHeight;
			return this;
		}
		/// <summary>
		/// Grid will auto-adjust row height
		/// </summary>
		/// <param name="autoAdjustHeight"></param>
		/// <returns></returns>
		public IGrid<T> AutoAdjustHeight(bool autoAdjustHeight) {
			this.Model.AutoAdjustHeight = autoAdjustHeight;
			return this;
		}

		/// <summary>
		/// Specifies the default width of the grid columns
		/// </summary>
		/// <param name="defaultWidth"></param>
		/// <returns></returns>
		public IGrid<T> DefaultColumnWidth (string defaultWidth)
		{
			this.Model.DefaultColumnWidth = defaultWidth;
			return this;
		}

		/// <summary>
		/// Specifies whether to generate the grid columns automatically or not
		/// </summary>
		/// <param name="autoGenerateColumns"></param>
		/// <returns></returns>
		public IGrid<T> AutoGenerateColumns (bool autoGenerateColumns)
		{
			this.Model.AutoGenerateColumns = autoGenerateColumns;
			return this;
		}

		/// <summary>
		/// Specifies whether to use grid virtualization
		/// </summary>
		/// <param name="virtualization"></param>
		/// <returns></returns>
		public IGrid<T> Virtualization (bool virtualization)
		{
			this.Model.Virtualization = virtualization;
			return this;
		}

		/// <summary>
		/// Specifies whether to adjust heights for virtualization
		/// </summary>
		/// <param name="adjustVirtualHeights"></param>
		/// <returns></returns>
		public IGrid<T> AdjustVirtualHeights (bool? adjustVirtualHeights)
		{
			// Nullable, so passing null clears the setting instead of storing false.
			this.Model.AdjustVirtualHeights = adjustVirtualHeights;
			return this;
		}

		/// <summary>
		/// Specifies whether to alternate row styles
		/// </summary>
		/// <param name="alternateRowStyles"></param>
		/// <returns></returns>
		public IGrid<T> AlternateRowStyles (bool? alternateRowStyles)
		{
			// Nullable, so passing null clears the setting instead of storing false.
			this.Model.AlternateRowStyles = alternateRowStyles;
			return this;
		}

		/// <summary>
		/// Specifies the average width of the grid columns
		/// </summary>
		/// <param name="avgColumnWidth"></param>
		/// <returns></returns>
		public IGrid<T> AvgColumnWidth (string avgColumnWidth)
		{
			this.Model.AvgColumnWidth = avgColumnWidth;
			return this;
		}

		/// <summary>
		/// Specifies the grid data source type
		/// </summary>
		/// <param name="dataSourceType"></param>
		/// <returns></returns>
		public IGrid<T> DataSourceType (string dataSourceType)
		{
			this.Model.DataSourceType = dataSourceType;
			return this;
		}

		/// <summary>
		/// Specifies whether the last column should auto fit the grid
		/// </summary>
		/// <param name="autofitLastColumn"></param>
		/// <returns></returns>
		public IGrid<T> AutofitLastColumn (bool autofitLastColumn)
		{
			this.Model.AutofitLastColumn = autofitLastColumn;
			return this;
		}

		/// <summary>
		/// Specifies the grid's virtualization mode
		/// </summary>
		/// <param name="virtualizationMode"></param>
		/// <returns></returns>
		public IGrid<T> VirtualizationMode (VirtualizationMode virtualizationMode)
		{
			this.Model.VirtualizationMode = virtualizationMode;
			return this;
		}

		/// <summary>
		/// Specifies whether to use row virtualization
		/// </summary>
		/// <param name="virtualization"></param>
		/// <returns></returns>
		public IGrid<T> RowVirtualization (bool virtualization)
		{
			this.Model.RowVirtualization = virtualization;
			return this;
		}

		/// <summary>
		/// Specifies whether to use column virtualization
		/// </summary>
		/// <param name="virtualization"></param>
		/// <returns></returns>
		public IGrid<T> ColumnVirtualization (bool virtualization)
		{
			this.Model.ColumnVirtualization = virtualization;
			return this;
		}

		/// <summary>
		/// Specifies to use in-memory templating
		/// </summary>
		/// <param name="templatingEngine"></param>
		/// <returns></returns>
		public IGrid<T> TemplatingEngine (GridTemplatingEngine templatingEngine)
		{
			this.Model.TemplatingEngine = templatingEngine;
			return this;
		}

		/// <summary>
		/// Specifies the grid datasource
		/// </summary>
		/// <param name="dataSource"></param>
		/// <returns></returns>
		public IGrid<T> DataSource (object dataSource)
		{
			// Stored as a plain object; nothing is read or bound until DataBind is called.
			this.Model.DataSource = dataSource;
			return this;
		}

		/// <summary>
		/// Specifies the grid datasource url
		/// </summary>
		/// <param name="dataSourceUrl"></param>
		/// <returns></returns>
		public IGrid<T> DataSourceUrl (string dataSourceUrl)
		{
			this.Model.DataSourceUrl = dataSourceUrl;
			return this;
		}

		/// <summary>
		/// Specifies the clientside datasource type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public IGrid<T> ClientDataSourceType (ClientDataSourceType type)
		{
			this.Model.ClientDataSourceType = type;
			return this;
		}

		/// <summary>
		/// Specifies the grid response data key
		/// </summary>
		/// <param name="responseDataKey"></param>
		/// <returns></returns>
		public IGrid<T> ResponseDataKey (string responseDataKey)
		{
			this.Model.ResponseDataKey = responseDataKey;
			return this;
		}

		/// <summary>
		/// Specifies the grid primary key
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public IGrid<T> PrimaryKey (string primaryKey)
		{
			this.Model.PrimaryKey = primaryKey;
			return this;

		}

		/// <summary>
		/// Specifies the grid foreign key
		/// </summary>
		/// <param name="foreignKey"></param>
		/// <returns></returns>
		public IGrid<T> ForeignKey (string foreignKey)
		{
			this.Model.ForeignKey = foreignKey;
			return this;

		}

		/// <summary>
		///  Specifies whether to show grid header
		/// </summary>
		/// <param name="showHeader"></param>
		/// <returns></returns>
		public IGrid<T> ShowHeader (bool showHeader)
		{
			this.Model.ShowHeader = showHeader;
			return this;

		}

		/// <summary>
		/// Specifies whether to fix grid header
		/// </summary>
		/// <param name="fixedHeaders"></param>
		/// <returns></returns>
		public IGrid<T> FixedHeaders (bool fixedHeaders)
		{
			this.Model.FixedHeaders = fixedHeaders;
			return this;

		}

		/// <summary>
		/// Specifies whether to fix grid footer
		/// </summary>
		/// <param name="fixedFooters"></param>
		/// <returns></returns>
		public IGrid<T> FixedFooters (bool fixedFooters)
		{
			this.Model.FixedFooters = fixedFooters;
			return this;

		}

		/// <summary>
		/// Specifies the webgrid caption
		/// </summary>
		/// <param name="caption"></param>
		/// <returns></returns>
		public IGrid<T> Caption (string caption)
		{
			this.Model.Caption = caption;
			return this;

		}

		/// <summary>
		/// Specifies the grid tabindex
		/// </summary>
		/// <param name="tabIndex"></param>
		/// <returns></returns>
		public IGrid<T> TabIndex (int tabIndex)
		{
			this.Model.TabIndex = tabIndex;
			return this;
		}

		/// <summary>
		/// Specifies whether to use accessibility rendering
		/// </summary>
		/// <param name="accessibilityRendering"></param>
		/// <returns></returns>
		public IGrid<T> AccessibilityRendering (bool accessibilityRendering)
		{
			this.Model.AccessibilityRendering = accessibilityRendering;
			return this;
		}

		/// <summary>
		/// Specifies whether to use local schema transform
		/// </summary>
		/// <param name="localSchemaTransform"></param>
		/// <returns></returns>
		public IGrid<T> LocalSchemaTransform (bool localSchemaTransform)
		{
			this.Model.LocalSchemaTransform = localSchemaTransform;
			return this;
		}

		/// <summary>
		/// Specifies whether to render compact JSON response on update
		/// </summary>
		/// <param name="compact"></param>
		/// <returns></returns>
		public IGrid<T> GenerateCompactJSONResponse (bool compact)
		{
			this.Model.GenerateCompactJSONResponse = compact;
			return this;
		}


		/// <summary>
		/// Specifies the update URL
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public IGrid<T> UpdateUrl (string url)
		{
			this.Model.UpdateUrl = url;
			return this;

		}

		/// <summary>
		/// Specifies the Rest settings 
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public IGrid<T> RestSettings (Action<RestSettingBuilder<T>> builder)
		{
			// A new builder is used on every call, so earlier rest settings are replaced rather
			// than merged.
			var restBuilder = new RestSettingBuilder<T> ();
			// A null builder action throws NullReferenceException before the model changes.
			builder.Invoke (restBuilder);
			this.Model.RestSettings = restBuilder.Settings;
			return this;
		}

		/// <summary>
		/// Specifies whether to use odata
		/// </summary>
		/// <param name="odata"></param>
		/// <returns></returns>
		public IGrid<T> OData (bool odata)
		{
			this.Model.OData = odata;
			return this;

		}

		/// <summary>
		/// Specifies whether to use rest
		/// </summary>
		/// <param name="rest"></param>
		/// <returns></returns>
		public IGrid<T> Rest (bool rest)
		{
			this.Model.Rest = rest;
			return this;

		}

		/// <summary>
		/// Specifies auto commit enabled
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public IGrid<T> AutoCommit (bool enable)
		{
			this.Model.AutoCommit = enable;
			return this;

		}


		/// <summary>
		/// Specifies whether to aggregate the transaction object
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public IGrid<T> AggregateTransactions (bool enable)
		{
			this.Model.AggregateTransactions = enable;
			return this;

		}

		/// <summary>
		///  Specifies the grid autoformat theme
		/// </summary>
		/// <param name="autoFormat"></param>
		/// <returns></returns>
		public IGrid<T> AutoFormat (GridAutoFormat autoFormat)
		{
			this.Model.AutoFormat = autoFormat;
			return this;

		}

		/// <summary>
		/// Performs grid data binding
		/// </summary>
		/// <returns></returns>
		public IGrid<T> DataBind ()
		{
			// Binds against whatever data source and settings are on the model now, so call this
			// after DataSource and the related setters.
			this.Model.DataBind ();
			return this;
		}

		/// <summary>
		/// Configures the grid columns using the <see cref="GridColumnBuilder&lt;T&gt;"/>
		/// </summary>
		/// <param name="builder">Action used to configure the grid columns</param>
		/// <returns>The grid</returns>
		public Grid<T> Columns (Action<GridColumnBuilder<T>> builder)
		{
			// A new builder is used on every call, so a second Columns call discards the columns
			// from the first.
			var colBuilder = new GridColumnBuilder<T> ();
			// A null builder action throws NullReferenceException, and Model.Columns keeps its
			// previous value.
			builder.Invoke (colBuilder);
			// Returns the concrete Grid<T>, unlike most setters, so the calls that follow can
			// still reach the hierarchical-grid methods declared here.
			Model.Columns = colBuilder.Columns;
			return this;
		}

		/// <summary>
		/// Configures the grid column layouts using <see cref="GridColumnLayoutBuilder&lt;T&gt;"/>
		/// </summary>
		/// <param name="layouts"></param>
		/// <returns></returns>
		public Grid<T> ColumnLayouts (Action<GridColumnLayoutBuilder<T>> layouts)
		{
			// A new builder is used on every call, so repeated calls replace the child layouts
			// instead of appending to them.
			var layoutBuilder = new GridColumnLayoutBuilder<T> ();
			layouts.Invoke (layoutBuilder);
			// Only the builder's Grids collection is kept; the builder itself is dropped.
			Model.ColumnLayouts = layoutBuilder.Grids;
			return this;
		}

		/// <summary>
		/// Specifies the expand tooltip of the hierarchical grid
		/// </summary>
		/// <param name="tooltip"></param>
		/// <returns></returns>
		public Grid<T> ExpandTooltip (string tooltip)
		{
			this.Model.ExpandTooltip = tooltip;
			return this;

		}

		/// <summary>
		/// Specifies the collapse tooltip of the hierarchical grid
		/// </summary>
		/// <param name="tooltip"></param>
		/// <returns></returns>
		public Grid<T> CollapseTooltip (string tooltip)
		{
			this.Model.CollapseTooltip = tooltip;
			return this;

		}

		/// <summary>
		/// Specifies the expand column width of the hierarchical grid
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		public Grid<T> ExpandColWidth (string width)
		{
			this.Model.ExpandColWidth = width;
			return this;
		}

		/// <summary>
		/// Specifies whether to enable expand-collapse animations of the hierarchical grid
		/// </summary>
		/// <param name="animations"></param>
		/// <returns></returns>
		public Grid<T> ExpandCollapseAnimations (bool? animations)
		{
			// Nullable, so null clears the setting instead of storing false.
			this.Model.ExpandCollapseAnimations = animations;
			return this;
		}

		/// <summary>
		/// Specifies the expand collapse animation duration of the hierarchical grid
		/// </summary>
		/// <param name="duration"></param>
		/// <returns></returns>
		public Grid<T> AnimationDuration (int? duration)
		{
			// Nullable, so null clears the duration; the number is passed on without any range
			// check here.
			this.Model.AnimationDuration = duration;
			return this;
		}

		/// <summary>
		/// Specifies whether to autogenerate child grid layouts
		/// </summary>
		/// <param name="autoGenerateLayouts"></param>
		/// <returns></returns>
		public Grid<T> AutoGenerateLayouts (bool autoGenerateLayouts)
		{
			this.Model.AutoGenerateLayouts = autoGenerateLayouts;
			return this;
		}

		/// <summary>
		/// Specifies whether to use load on demand
		/// </summary>
		/// <param name="lod"></param>
		/// <returns></returns>
		public Grid<T> LoadOnDemand (bool lod)
		{
			this.Model.LoadOnDemand = lod;
			return this;
		}

		/// <summary>
		/// Specifies the initial depth to expand to for the hierarchical grid
		/// </summary>
		/// <param name="initialExpandDepth"></param>
		/// <returns></returns>
		public Grid<T> InitialExpandDepth (int initialExpandDepth)
		{
			// Stored as given; no range check is done here.
			this.Model.InitialExpandDepth = initialExpandDepth;
			return this;
		}

		/// <summary>
		/// Specifies whether to render checkboxes
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public IGrid<T> RenderCheckboxes (bool enable)
		{
			this.Model.RenderCheckboxes = enable;
			return this;
		}

		/// <summary>
		/// Specifies the grid data member
		/// </summary>
		/// <param name="dataMember"></param>
		/// <returns></returns>
		public IGrid<T> DataMember (string dataMember)
		{
			this.Model.DataMember = dataMember;
			return this;
		}

		/// <summary>
		/// Specifies whether to enable hover styles
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public IGrid<T> EnableHoverStyles (bool enable)
		{
			this.Model.EnableHoverStyles = enable;
			return this;
		}

		/// <summary>
		/// Specifies whether to enable UTC dates
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public IGrid<T> EnableUTCDates (bool enable)
		{
			this.Model.EnableUTCDates = enable;
			return this;
		}

		/// <summary>
		/// Specifies whether to merge unbound columns
		/// </summary>
		/// <param name="mergeUnboundColumns"></param>
		/// <returns></returns>
		public IGrid<T> MergeUnboundColumns(bool mergeUnboundColumns) {
			this.Model.MergeUnboundColumns = mergeUnboundColumns;
			return this;
		}

		/// <summary>
		/// Specifies whether to use the jsonp request
		/// </summary>
		/// <param name="jsonpRequest"></param>
		/// <returns></returns>
		public IGrid<T> JsonpRequest(bool jsonpRequest) {
			this.Model.JsonpRequest = jsonpRequest;
			return this;
		}

		/// <summary>
		/// Specifies whether to enable the check of the resize container
		/// </summary>
		/// <param name="enableResizeContainerCheck"></param>
		/// <returns></returns>
		public IGrid<T> EnableResizeContainerCheck(bool enableResizeContainerCheck) {
			this.Model.EnableResizeContainerCheck = enableResizeContainerCheck;
			return this;
		}

		/// <summary>
		/// Sets the option show or hide the feature chooser dialog button.
		/// </summary>
		/// <param name="featureChooserIconDisplay"></param>
		/// <returns></returns>
		public IGrid<T> FeatureChooserIconDisplay(FeatureChooserIconDisplayMode featureChooserIconDisplay)
		{
			this.Model.FeatureChooserIconDisplay = featureChooserIconDisplay;
			return this;
		}

		/// <summary>
		/// Sets the ContenType of the response
		/// </summary>
		/// <param name="responseContentType"></param>
		/// <returns></returns>
		public IGrid<T> ResponseContentType(string responseContentType)
		{
			this.Model.ResponseContentType = responseContentType;
			return this;
		}

		/// <summary>
		/// Sets the unbound values of the current model
		/// </summary>
		/// <param name="key"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public IGrid<T> SetUnboundValues(string key, Dictionary<object, object> values)
		{
			// Passes straight to the model; this overload takes values keyed by object.
			this.Model.SetUnboundValues(key, values);
			return this;
		}
		/// <summary>
		/// Sets the unbound values of the current model
		/// </summary>
		/// <param name="key"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public IGrid<T> SetUnboundValues(string key, List<object> values)
		{
			// This overload takes a positional list instead of a keyed dictionary.
			this.Model.SetUnboundValues(key, values);
			return this;
		}

		/// <summary>
		/// Sets the client events for the current model
		/// </summary>
		/// <param name="clientEvents"></param>
		/// <returns></returns>
		public IGrid<T> ClientEvents(Dictionary<string, string> clientEvents)
		{
			((GridModel)this.Model).ClientEvents = clientEvents;
			// The cast above throws InvalidCastException if Model was set to an IGridModel that is
			// not a GridModel; the dictionary replaces any events added earlier.
			return this;
		}

	    /// <summary>
		/// Adds client event to the current model using event name and event handler
		/// </summary>
		/// <param name="eventName">Name of the event to add</param>
		/// <param name="eventHandler">Event handler function</param>
		/// <returns></returns>
		public IGrid<T> AddClientEvent(string eventName, string eventHandler)
		{
			((GridModel)this.Model).AddClientEvent(eventName, eventHandler);
			// The cast above has the same requirement that Model is a GridModel.
			return this;
		}

		/// <summary>
		/// Renders the model
		/// </summary>
		/// <returns></returns>
		public MvcHtmlString Render()
		{
			// MvcHtmlString.Create marks the output as already-encoded HTML, so Razor writes it
			// without escaping it again.
			return MvcHtmlString.Create(new GridRenderer(_helper, Model).Render(false));
		}
	}
}
