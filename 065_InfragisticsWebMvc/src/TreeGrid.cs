/*
 * Carries out the tree grid's fluent setup by writing each argument into a TreeGridModel and
 * returning the same instance, so calls chain. Features, RestSettings and Columns each create a
 * fresh builder, run the caller's lambda against it, and then replace the model's setting with
 * what the builder produced. Render passes the stored HtmlHelper and the model to a
 * TreeGridRenderer and wraps the string it returns. After the grid, three small validator classes
 * give a fluent way to append error messages, each with an optional condition, to a list the
 * caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Besides the interface members, the class adds HtmlAttributes, AdjustVirtualHeights,
    /// AlternateRowStyles, AvgColumnWidth, DataSourceType and JsonpRequest. These can be called
    /// only through a TreeGrid&lt;T&gt; reference, for example right after Columns or
    /// ExpandColWidth in a chain.
    /// </summary>
    public class TreeGrid<T> : ITreeGrid<T> where T : class
    {
        #region Constructors and Members

        /// <summary>
        /// Assigned only by the helper-taking constructor; Render hands it to the renderer as it
        /// stands.
        /// </summary>
        private HtmlHelper _helper;

        /// <summary>
        /// The helper goes into two places: the field that Render uses and the model's own
        /// HtmlHelper property.
        /// </summary>
        public TreeGrid(HtmlHelper helper)
        {
            this._helper = helper;
            this.Model = new TreeGridModel();
            this.Model.HtmlHelper = helper;
        }

        /// <summary>
        /// Leaves _helper and Model.HtmlHelper unassigned, so with this constructor Render passes a
        /// null helper to the renderer.
        /// </summary>
        public TreeGrid()
        {
            this.Model = new TreeGridModel();
        }

        /// <summary>
        /// The setter allows the model to be swapped after construction. Later setter calls then
        /// write into the new model, and the constructor's HtmlHelper assignment does not carry
        /// over to it.
        /// </summary>
        public ITreeGridModel Model { get; set; }
        #endregion

        #region ITreeGrid<T> Members

        /// <summary>
        /// The setters below follow this shape: assign the argument to the matching model property
        /// and return this. Calling one twice keeps only the last value.
        /// </summary>
        public ITreeGrid<T> ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        /// <summary>
        /// Not declared on ITreeGrid&lt;T&gt;, so only a TreeGrid&lt;T&gt; reference can call it.
        /// </summary>
        public ITreeGrid<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }


        /// <summary>
        /// A new builder is made on each call, so a second Features call replaces the first set
        /// rather than adding to it. A null builder throws NullReferenceException when invoked,
        /// before the model is assigned.
        /// </summary>
        public ITreeGrid<T> Features(Action<TreeGridFeatureBuilder<T>> builder)
        {
            TreeGridFeatureBuilder<T> featureBuilder = new TreeGridFeatureBuilder<T>();
            builder(featureBuilder);

            this.Model.Features = featureBuilder.Features;

            return this;
        }

        public ITreeGrid<T> Width(string width)
        {
            this.Model.Width = width;
            return this;
        }

        public ITreeGrid<T> Height(string height)
        {
            this.Model.Height = height;
            return this;
        }

        public ITreeGrid<T> AvgRowHeight(string avgRowHeight)
        {
            this.Model.AvgRowHeight = avgRowHeight;
            return this;
        }

        public ITreeGrid<T> AutoAdjustHeight(bool autoAdjustHeight)
        {
            this.Model.AutoAdjustHeight = autoAdjustHeight;
            return this;
        }

        public ITreeGrid<T> DefaultColumnWidth(string defaultWidth)
        {
            this.Model.DefaultColumnWidth = defaultWidth;
            return this;
        }

        public ITreeGrid<T> AutoGenerateColumns(bool autoGenerateColumns)
        {
            this.Model.AutoGenerateColumns = autoGenerateColumns;
            return this;
        }

        /// <summary>
        /// Virtualization, VirtualizationMode, RowVirtualization and ColumnVirtualization each set
        /// their own model property; nothing here reconciles them.
        /// </summary>
        public ITreeGrid<T> Virtualization(bool virtualization)
        {
            this.Model.Virtualization = virtualization;
            return this;
        }

        /// <summary>
        /// Null is stored as given, so it stays distinct from an explicit false.
        /// </summary>
        public ITreeGrid<T> AdjustVirtualHeights(bool? adjustVirtualHeights)
        {
            this.Model.AdjustVirtualHeights = adjustVirtualHeights;
            return this;
        }

        public ITreeGrid<T> AlternateRowStyles(bool? alternateRowStyles)
        {
            this.Model.AlternateRowStyles = alternateRowStyles;
            return this;
        }

        public ITreeGrid<T> AvgColumnWidth(string avgColumnWidth)
        {
            this.Model.AvgColumnWidth = avgColumnWidth;
            return this;
        }

        /// <summary>
        /// Takes the type as a free string, while ClientDataSourceType below takes the enum; each
        /// writes its own model property.
        /// </summary>
        public ITreeGrid<T> DataSourceType(string dataSourceType)
        {
            this.Model.DataSourceType = dataSourceType;
            return this;
        }

        public ITreeGrid<T> AutofitLastColumn(bool autofitLastColumn)
        {
            this.Model.AutofitLastColumn = autofitLastColumn;
            return this;
        }

        public ITreeGrid<T> VirtualizationMode(VirtualizationMode virtualizationMode)
        {
            this.Model.VirtualizationMode = virtualizationMode;
            return this;
        }

        public ITreeGrid<T> RowVirtualization(bool virtualization)
        {
            this.Model.RowVirtualization = virtualization;
            return this;
        }

        public ITreeGrid<T> ColumnVirtualization(bool virtualization)
        {
            this.Model.ColumnVirtualization = virtualization;
            return this;
        }

        public ITreeGrid<T> TemplatingEngine(GridTemplatingEngine templatingEngine)
        {
            this.Model.TemplatingEngine = templatingEngine;
            return this;
        }

       /// <summary>
       /// Stores the object as given. The model's DataBind is reached only through the DataBind
       /// method below.
       /// </summary>
       public ITreeGrid<T> DataSource(object dataSource)
        {
            this.Model.DataSource = dataSource;
            return this;
        }
	
        public ITreeGrid<T> DataSourceUrl(string dataSourceUrl)
        {
            this.Model.DataSourceUrl = dataSourceUrl;
            return this;
        }

        public ITreeGrid<T> ClientDataSourceType(ClientDataSourceType type)
        {
            this.Model.ClientDataSourceType = type;
            return this;
        }

        public ITreeGrid<T> ResponseDataKey(string responseDataKey)
        {
            this.Model.ResponseDataKey = responseDataKey;
            return this;
        }

        public ITreeGrid<T> PrimaryKey(string primaryKey)
        {
            this.Model.PrimaryKey = primaryKey;
            return this;
        }

        public ITreeGrid<T> ForeignKey(string foreignKey)
        {
            this.Model.ForeignKey = foreignKey;
            return this;
        }

        public ITreeGrid<T> ShowHeader(bool showHeader)
        {
            this.Model.ShowHeader = showHeader;
            return this;
        }

        public ITreeGrid<T> FixedHeaders(bool fixedHeaders)
        {
            this.Model.FixedHeaders = fixedHeaders;
            return this;
        }

        public ITreeGrid<T> FixedFooters(bool fixedFooters)
        {
            this.Model.FixedFooters = fixedFooters;
            return this;
        }

        public ITreeGrid<T> Caption(string caption)
        {
            this.Model.Caption = caption;
            return this;
        }
        public ITreeGrid<T> TabIndex(int tabIndex)
        {
            this.Model.TabIndex = tabIndex;
            return this;
        }

        public ITreeGrid<T> AccessibilityRendering(bool accessibilityRendering)
        {
            this.Model.AccessibilityRendering = accessibilityRendering;
            return this;
        }

        public ITreeGrid<T> LocalSchemaTransform(bool localSchemaTransform)
        {
            this.Model.LocalSchemaTransform = localSchemaTransform;
            return this;
        }

        public ITreeGrid<T> GenerateCompactJSONResponse(bool compact)
        {
            this.Model.GenerateCompactJSONResponse = compact;
            return this;
        }

        public ITreeGrid<T> UpdateUrl(string url)
        {
            this.Model.UpdateUrl = url;
            return this;
        }

        /// <summary>
        /// Follows the same pattern as Features: a fresh builder per call, and its Settings object
        /// replaces the model's RestSettings.
        /// </summary>
        public ITreeGrid<T> RestSettings(Action<RestSettingBuilder<T>> builder)
        {
            RestSettingBuilder<T> settingBuilder = new RestSettingBuilder<T>();
            builder(settingBuilder);

            this.Model.RestSettings = settingBuilder.Settings;

            return this;
        }

        public ITreeGrid<T> OData(bool odata)
        {
            this.Model.OData = odata;
            return this;
        }

        public ITreeGrid<T> Rest(bool rest)
        {
            this.Model.Rest = rest;
            return this;
        }

        public ITreeGrid<T> AutoCommit(bool enable)
        {
            this.Model.AutoCommit = enable;
            return this;
        }
        
        public ITreeGrid<T> AggregateTransactions(bool enable)
        {
            this.Model.AggregateTransactions = enable;
            return this;
        }

        public ITreeGrid<T> AutoFormat(GridAutoFormat autoFormat)
        {
            this.Model.AutoFormat = autoFormat;
            return this;
        }

        #endregion

        #region ITreeGrid<T> Members


        /// <summary>
        /// Delegates to the model's DataBind and returns this, so binding can sit inside a chain
        /// before Render.
        /// </summary>
        public ITreeGrid<T> DataBind()
        {
            this.Model.DataBind();
            return this;
        }
        #endregion

        /// <summary>
        /// Returns the concrete TreeGrid&lt;T&gt;, as the interface requires, so the chain keeps
        /// access to class-only members. A new GridColumnBuilder is made on each call, so the last
        /// Columns call decides the column set.
        /// </summary>
        public TreeGrid<T> Columns(Action<GridColumnBuilder<T>> builder)
        {
            GridColumnBuilder<T> columnBuilder = new GridColumnBuilder<T>();
            builder(columnBuilder);

            this.Model.Columns = columnBuilder.Columns;

            return this;
        }

        public TreeGrid<T> ExpandTooltipText(string tooltip)
        {
            this.Model.ExpandTooltipText = tooltip;
            return this;
        }

        public TreeGrid<T> CollapseTooltipText(string tooltip)
        {
            this.Model.CollapseTooltipText = tooltip;
            return this;
        }

        public TreeGrid<T> ExpandColWidth(string width)
        {
            this.Model.ExpandColWidth = width;
            return this;
        }

        /// <summary>
        /// ExpandCollapseAnimations and AnimationDuration keep null as a value distinct from false
        /// or a number.
        /// </summary>
        public TreeGrid<T> ExpandCollapseAnimations(bool? animations)
        {
            this.Model.ExpandCollapseAnimations = animations;
            return this;
        }

        public TreeGrid<T> AnimationDuration(int? duration)
        {
            this.Model.AnimationDuration = duration;
            return this;
        }

        public TreeGrid<T> LoadOnDemand(bool load)
        {
            this.Model.LoadOnDemand = load;
            return this;
        }

        public TreeGrid<T> InitialExpandDepth(int initialExpandDepth)
        {
            this.Model.InitialExpandDepth = initialExpandDepth;
            return this;
        }

        public ITreeGrid<T> RenderCheckboxes(bool enable)
        {
            this.Model.RenderCheckboxes = enable;
            return this;
        }

        public ITreeGrid<T> DataMember(string dataMember)
        {
            this.Model.DataMember = dataMember;
            return this;
        }

        public ITreeGrid<T> EnableHoverStyles(bool enable)
        {
            this.Model.EnableHoverStyles = enable;
            return this;
        }

        public ITreeGrid<T> EnableUTCDates(bool enable)
        {
            this.Model.EnableUTCDates = enable;
            return this;
        }

        public ITreeGrid<T> MergeUnboundColumns(bool mergeUnboundColumns)
        {
            this.Model.MergeUnboundColumns = mergeUnboundColumns;
            return this;
        }

        /// <summary>
        /// Not declared on ITreeGrid&lt;T&gt;, so only a TreeGrid&lt;T&gt; reference can call it.
        /// </summary>
        public ITreeGrid<T> JsonpRequest(bool jsonpRequest)
        {
            this.Model.JsonpRequest = jsonpRequest;

            return this;
        }


        public ITreeGrid<T> EnableResizeContainerCheck(bool enableResizeContainerCheck)
        {
            this.Model.EnableResizeContainerCheck = enableResizeContainerCheck;
            return this;
        }

        public ITreeGrid<T> FeatureChooserIconDisplay(FeatureChooserIconDisplayMode featureChooserIconDisplay)
        {
            this.Model.FeatureChooserIconDisplay = featureChooserIconDisplay;
            return this;
        }

        public ITreeGrid<T> ResponseContentType(string responseContentType)
        {
            this.Model.ResponseContentType = responseContentType;
            return this;
        }

        /// <summary>
        /// Casts the model to IGridModel first. The call succeeds only if the runtime model also
        /// implements IGridModel; otherwise the cast throws InvalidCastException.
        /// </summary>
        public ITreeGrid<T> SetUnboundValues(string key, Dictionary<Object, Object> values)
        {
            ((IGridModel)this.Model).SetUnboundValues(key, values);
            return this;
        }

        /// <summary>
        /// The list overload goes through the same IGridModel cast and differs only in the
        /// container it passes on.
        /// </summary>
        public ITreeGrid<T> SetUnboundValues(string key, List<Object> values)
        {
            ((IGridModel)this.Model).SetUnboundValues(key, values);
            return this;
        }

        /// <summary>
        /// Casts through object to the concrete GridModel, so the model's runtime type must be
        /// GridModel or derive from it, or InvalidCastException is thrown. The assignment replaces
        /// the whole event map.
        /// </summary>
        public ITreeGrid<T> ClientEvents(Dictionary<string, string> clientEvents)
        {
            ((GridModel)(object)this.Model).ClientEvents = clientEvents;
            return this;
        }

        /// <summary>
        /// Uses the same GridModel cast as ClientEvents, but adds one event-name and handler pair
        /// instead of replacing the map.
        /// </summary>
        public ITreeGrid<T> AddClientEvent(string eventName, string eventHandler)
        {
            ((GridModel)(object)this.Model).AddClientEvent(eventName, eventHandler);
            return this;
        }

        /// <summary>
        /// From here to ForeignKeyRootValue, the tree-only setters follow the same
        /// assign-and-return shape.
        /// </summary>
        public ITreeGrid<T> ChildDataKey(string key)
        {
            this.Model.ChildDataKey = key;
            return this;
        }

        public ITreeGrid<T> Indentation(string indentation)
        {
            this.Model.Indentation = indentation;
            return this;
        }

        public ITreeGrid<T> InitialIndentationLevel(int initialIndentationLevel)
        {
            this.Model.InitialIndentationLevel = initialIndentationLevel;
            return this;
        }

        public ITreeGrid<T> ShowExpansionIndicator(bool? showExpansionIndicator)
        {
            this.Model.ShowExpansionIndicator = showExpansionIndicator;
            return this;
        }

        public ITreeGrid<T> RenderExpansionIndicatorColumn(bool renderExpansionIndicatorColumn)
        {
            this.Model.RenderExpansionIndicatorColumn = renderExpansionIndicatorColumn;
            return this;
        }

        public ITreeGrid<T> RenderFirstDataCellFunction(string renderFirstDataCellFunction)
        {
            this.Model.RenderFirstDataCellFunction = renderFirstDataCellFunction;
            return this;
        }

        public ITreeGrid<T> RenderExpansionCellFunction(string renderExpansionCellFunction)
        {
            this.Model.RenderExpansionCellFunction = renderExpansionCellFunction;
            return this;
        }

        /// <summary>
        /// Accepts any object and stores it in the model as given.
        /// </summary>
        public ITreeGrid<T> ForeignKeyRootValue(object foreignKeyRootValue)
        {
            this.Model.ForeignKeyRootValue = foreignKeyRootValue;
            return this;
        }

        /// <summary>
        /// A new renderer is built on each call, so each Render runs against the model's current
        /// state. MvcHtmlString.Create marks the output as HTML already, so Razor writes it out
        /// without encoding it again.
        /// </summary>
        public MvcHtmlString Render()
        {
            TreeGridRenderer renderer = new TreeGridRenderer(this._helper, this.Model);
            return MvcHtmlString.Create(renderer.Render(false));
        }
    }
	/// <summary>
	/// Data holder for one validator error message: an optional condition and its text.
	/// </summary>
	public class ValidatorErrorMessage
    {
        /// <summary>
        /// Gets or sets the Condition
        /// </summary>
        public Infragistics.Web.Mvc.ValidatorErrorMessageCondition? Condition { get; set; }
        
        /// <summary>
        /// Gets or sets the Message
        /// </summary>
        public System.String Message { get; set; }
            
			}
    /// <summary>
    /// Adds entries to the list passed to its constructor, so the caller's own list fills up as
    /// messages are added.
    /// </summary>
    public class ValidatorErrorMessageBuilder
    {
        /// <summary>
        /// Gets or sets the Model.
        /// </summary>
        /// <value>The Model.</value>
        public List<Infragistics.Web.Mvc.ValidatorErrorMessage> Model { get; set; }

		/// <summary>
		/// The list is kept by reference. If it is null, AddErrorMessage throws
		/// NullReferenceException at Add.
		/// </summary>
		public ValidatorErrorMessageBuilder(List<Infragistics.Web.Mvc.ValidatorErrorMessage> model)
        {
            this.Model = model;
        }
        
		/// <summary>
		/// Adds a blank message to the list first, then returns a wrapper over that same object, so
		/// Condition and Message set through the wrapper change the entry already in the list. Each
		/// call adds a separate entry, even if two of them end up with the same values.
		/// </summary>
		public Infragistics.Web.Mvc.ValidatorErrorMessageWrapper AddErrorMessage()
        {
            Infragistics.Web.Mvc.ValidatorErrorMessage item = new Infragistics.Web.Mvc.ValidatorErrorMessage();
            
                this.Model.Add(item);
            
            return new Infragistics.Web.Mvc.ValidatorErrorMessageWrapper(item);
        }
    }
    /// <summary>
    /// Fluent wrapper over one ValidatorErrorMessage: its methods change the wrapped object and
    /// return the wrapper, so Condition and Message can be chained.
    /// </summary>
    public class ValidatorErrorMessageWrapper
    {
		/// <summary>
        /// Gets or sets the ValidatorErrorMessage
        /// </summary>
        /// <value><see cref="ValidatorErrorMessage"/>The ValidatorErrorMessage</value>
        public Infragistics.Web.Mvc.ValidatorErrorMessage Model { get; set; }

		public ValidatorErrorMessageWrapper(Infragistics.Web.Mvc.ValidatorErrorMessage model)
        {
            this.Model = model;
        }
        
		/// <summary>
        /// Gets/Sets the Condition.
        /// </summary>
		public Infragistics.Web.Mvc.ValidatorErrorMessageWrapper Condition(Infragistics.Web.Mvc.ValidatorErrorMessageCondition? condition)
        {
			// Null is accepted and clears the condition, since the property is nullable.
			this.Model.Condition = condition;
            return this;
        }
        
		/// <summary>
        /// Gets/Sets the Message.
        /// </summary>
		public Infragistics.Web.Mvc.ValidatorErrorMessageWrapper Message(System.String message)
        {
			// The text is stored as given, with no check made on it.
			this.Model.Message = message;
            return this;
        }
	}
}
