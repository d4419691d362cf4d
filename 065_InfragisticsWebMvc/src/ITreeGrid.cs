/*
 * Declares the fluent setup surface for a tree grid over rows of type T. It carries most of
 * IGrid<T>'s members, without the column-layout ones, and adds tree settings such as indentation,
 * expansion indicators, a foreign-key root value and a child data key. Each setter returns a tree
 * grid so calls can chain, Model exposes the collected settings, and Render ends the chain with
 * markup. Most setters return the interface, but Columns and the expand/collapse and load settings
 * return the concrete TreeGrid<T>.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This interface does not extend IGrid&lt;T&gt;, so a tree grid cannot be passed where an
    /// IGrid&lt;T&gt; is expected, even though most member names match.
    /// </summary>
    public interface ITreeGrid<T> where T : class
    {
        /// <summary>
        /// Typed as ITreeGridModel, the type whose tree-only properties TreeGrid&lt;T&gt; writes
        /// into.
        /// </summary>
        ITreeGridModel Model { get; }
        ITreeGrid<T> ID(string id);
        /// <summary>
        /// Columns through InitialExpandDepth return TreeGrid&lt;T&gt;, which lets a chain go on to
        /// class members that this interface does not declare.
        /// </summary>
        TreeGrid<T> Columns(Action<GridColumnBuilder<T>> columns);
        TreeGrid<T> ExpandColWidth(string width);
        TreeGrid<T> ExpandCollapseAnimations(bool? animations);
        TreeGrid<T> AnimationDuration(int? animationDuration);
        /// <summary>
        /// Named ExpandTooltipText and CollapseTooltipText here, unlike ExpandTooltip and
        /// CollapseTooltip on IGrid&lt;T&gt;.
        /// </summary>
        TreeGrid<T> ExpandTooltipText(string tooltip);
        TreeGrid<T> CollapseTooltipText(string tooltip);
        TreeGrid<T> LoadOnDemand(bool lod);
        TreeGrid<T> InitialExpandDepth(int initialExpandDepth);
        /// <summary>
        /// Takes a callback over a TreeGridFeatureBuilder&lt;T&gt;, not the plain grid feature
        /// builder.
        /// </summary>
        ITreeGrid<T> Features(Action<TreeGridFeatureBuilder<T>> features);
        ITreeGrid<T> Width(string width);
        ITreeGrid<T> Height(string height);
        ITreeGrid<T> AvgRowHeight(string avgRowHeight);
        ITreeGrid<T> AutoAdjustHeight(bool autoAdjustHeight);
        ITreeGrid<T> DefaultColumnWidth(string defaultWidth);
        ITreeGrid<T> AutoGenerateColumns(bool autoGenerateColumns);

        #region VirtualizationSettings
        ITreeGrid<T> Virtualization(bool virtualization);
        ITreeGrid<T> VirtualizationMode(VirtualizationMode virtualizationMode);
        ITreeGrid<T> RowVirtualization(bool virtualization);
        ITreeGrid<T> ColumnVirtualization(bool virtualization);
        #endregion

        ITreeGrid<T> TemplatingEngine(GridTemplatingEngine templatingEngine);
        /// <summary>
        /// DataSource accepts any object with no compile-time tie to T, while DataSourceUrl takes
        /// the address as a string.
        /// </summary>
        ITreeGrid<T> DataSource(object dataSource);
        ITreeGrid<T> DataSourceUrl(string dataSourceUrl);
        ITreeGrid<T> ClientDataSourceType(ClientDataSourceType type);
        ITreeGrid<T> ResponseDataKey(string responseDataKey);
        ITreeGrid<T> PrimaryKey(string primaryKey);
        ITreeGrid<T> ForeignKey(string foreignKey);
        ITreeGrid<T> ShowHeader(bool showFooter);
        ITreeGrid<T> FixedHeaders(bool fixedHeaders);
        ITreeGrid<T> FixedFooters(bool fixedFooters);
        ITreeGrid<T> Caption(string caption);
        ITreeGrid<T> TabIndex(int tabIndex);
        ITreeGrid<T> AccessibilityRendering(bool accessibilityRendering);
        ITreeGrid<T> LocalSchemaTransform(bool localSchemaTransform);
        ITreeGrid<T> GenerateCompactJSONResponse(bool compact);
        ITreeGrid<T> UpdateUrl(string url);
        ITreeGrid<T> RestSettings(Action<RestSettingBuilder<T>> builder);
        ITreeGrid<T> OData(bool odata);
        ITreeGrid<T> Rest(bool rest);
        ITreeGrid<T> AutoCommit(bool enable);
        ITreeGrid<T> AggregateTransactions(bool enable);
        ITreeGrid<T> AutoFormat(GridAutoFormat autoformat);

        #region New Properties
        ITreeGrid<T> AutofitLastColumn(bool enable);
        #endregion

        #region New Features
        ITreeGrid<T> RenderCheckboxes(bool enable);
        #endregion

        #region Review New Features
        ITreeGrid<T> DataMember(string dataMember);
        ITreeGrid<T> EnableHoverStyles(bool enable);
        ITreeGrid<T> EnableUTCDates(bool enable);
        ITreeGrid<T> MergeUnboundColumns(bool mergeUnboundColumns);
        ITreeGrid<T> EnableResizeContainerCheck(bool enableResizeContainerCheck);
        ITreeGrid<T> FeatureChooserIconDisplay(FeatureChooserIconDisplayMode featureChooserIconDisplay);
        ITreeGrid<T> ResponseContentType(string responseContentType);
        /// <summary>
        /// Two overloads supply values for the unbound column named by key, one as a dictionary and
        /// one as a list.
        /// </summary>
        ITreeGrid<T> SetUnboundValues(string key, Dictionary<Object, Object> values);
        ITreeGrid<T> SetUnboundValues(string key, List<Object> values);
        /// <summary>
        /// AddClientEvent adds one event-name and handler pair, where ClientEvents supplies the
        /// whole map at once.
        /// </summary>
        ITreeGrid<T> ClientEvents(Dictionary<string, string> clientEvents);
        ITreeGrid<T> AddClientEvent(string eventName, string eventHandler);
        #endregion

        /// <summary>
        /// DataBind returns the tree grid, so it can sit in the middle of a chain before Render.
        /// </summary>
        ITreeGrid<T> DataBind();
        MvcHtmlString Render();

        #region TreeGrid Support
        
        /// <summary>
        /// Indentation is a string value, while InitialIndentationLevel is an integer level.
        /// </summary>
        ITreeGrid<T> Indentation(string indentation);
        ITreeGrid<T> InitialIndentationLevel(int initialIndentationLevel);
        /// <summary>
        /// Nullable, so null is kept as a third state beside true and false.
        /// </summary>
        ITreeGrid<T> ShowExpansionIndicator(bool? showExpansionIndicator);
        /// <summary>
        /// Typed as object, so a root value of any type can be passed, with value types boxed.
        /// </summary>
        ITreeGrid<T> ForeignKeyRootValue(object foreignKeyRootValue);
        ITreeGrid<T> RenderExpansionIndicatorColumn(bool renderExpansionIndicatorColumn);
        /// <summary>
        /// Both render-function setters take their function as a string, not as a .NET delegate.
        /// </summary>
        ITreeGrid<T> RenderFirstDataCellFunction(string renderFirstDataCellFunction);
        ITreeGrid<T> RenderExpansionCellFunction(string renderExpansionCellFunction);
        ITreeGrid<T> ChildDataKey(string key);

        #endregion
    };
}
