/*
 * Declares the fluent setup surface for a grid over rows of type T. Each setter returns a grid so
 * calls can chain, Model exposes the settings gathered so far, and Render ends the chain by
 * returning markup as an MvcHtmlString. Most setters return IGrid<T>. Columns, ColumnLayouts and
 * the expand/collapse and load settings return the concrete Grid<T> instead, so a chain that
 * passes through one of them can reach members of the class itself.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The class constraint limits T to reference types, so value types such as int cannot be the
    /// row type.
    /// </summary>
    public interface IGrid<T> where T : class
    {
        /// <summary>
        /// Get-only here: callers can read the gathered settings through the interface but cannot
        /// replace the model.
        /// </summary>
        IGridModel Model { get; }
        IGrid<T> ID(string id);
        /// <summary>
        /// Columns and ColumnLayouts take a callback that receives a builder, so definitions are
        /// written inside a lambda rather than passed as a ready list.
        /// </summary>
        Grid<T> Columns(Action<GridColumnBuilder<T>> columns);
        Grid<T> ColumnLayouts(Action<GridColumnLayoutBuilder<T>> layouts);
        Grid<T> ExpandColWidth(string width);
        /// <summary>
        /// ExpandCollapseAnimations and AnimationDuration take nullable values, so null is a third
        /// state beside a concrete setting.
        /// </summary>
        Grid<T> ExpandCollapseAnimations(bool? animations);
        Grid<T> AnimationDuration(int? animationDuration);
        Grid<T> ExpandTooltip(string tooltip);
        Grid<T> CollapseTooltip(string tooltip);
        Grid<T> AutoGenerateLayouts(bool autoGenerateLayouts);
        Grid<T> LoadOnDemand(bool lod);
        Grid<T> InitialExpandDepth(int initialExpandDepth);
        IGrid<T> Features(Action<GridFeatureBuilder<T>> features);
        IGrid<T> Width(string width);
        IGrid<T> Height(string height);
        IGrid<T> AvgRowHeight(string avgRowHeight);
        IGrid<T> AutoAdjustHeight(bool autoAdjustHeight);
        IGrid<T> DefaultColumnWidth(string defaultWidth);
        IGrid<T> AutoGenerateColumns(bool autoGenerateColumns);

        #region VirtualizationSettings
        /// <summary>
        /// Four virtualization members: an overall switch, a mode, and separate row and column
        /// switches.
        /// </summary>
        IGrid<T> Virtualization(bool virtualization);
        IGrid<T> VirtualizationMode(VirtualizationMode virtualizationMode);
        IGrid<T> RowVirtualization(bool virtualization);
        IGrid<T> ColumnVirtualization(bool virtualization);
        #endregion

        IGrid<T> TemplatingEngine(GridTemplatingEngine templatingEngine);
        /// <summary>
        /// DataSource accepts any object with no compile-time tie to T, while DataSourceUrl names
        /// the source as a string.
        /// </summary>
        IGrid<T> DataSource(object dataSource);
        IGrid<T> DataSourceUrl(string dataSourceUrl);
        IGrid<T> ClientDataSourceType(ClientDataSourceType type);
        IGrid<T> ResponseDataKey(string responseDataKey);
        IGrid<T> PrimaryKey(string primaryKey);
        IGrid<T> ForeignKey(string foreignKey);
        IGrid<T> ShowHeader(bool showFooter);
        IGrid<T> FixedHeaders(bool fixedHeaders);
        IGrid<T> FixedFooters(bool fixedFooters);
        IGrid<T> Caption(string caption);
        IGrid<T> TabIndex(int tabIndex);
        IGrid<T> AccessibilityRendering(bool accessibilityRendering);
        IGrid<T> LocalSchemaTransform(bool localSchemaTransform);
        IGrid<T> GenerateCompactJSONResponse(bool compact);
        IGrid<T> UpdateUrl(string url);
        IGrid<T> RestSettings(Action<RestSettingBuilder<T>> builder);
        IGrid<T> OData(bool odata);
        IGrid<T> Rest(bool rest);
        IGrid<T> AutoCommit(bool enable);
        IGrid<T> AggregateTransactions(bool enable);
        IGrid<T> AutoFormat(GridAutoFormat autoformat);
        IGrid<T> AutofitLastColumn(bool enable);
        IGrid<T> RenderCheckboxes(bool enable);
        IGrid<T> DataMember(string dataMember);
        IGrid<T> EnableHoverStyles(bool enable);
        IGrid<T> EnableUTCDates(bool enable);
        IGrid<T> MergeUnboundColumns(bool mergeUnboundColumns);
        IGrid<T> EnableResizeContainerCheck(bool enableResizeContainerCheck);
        IGrid<T> FeatureChooserIconDisplay(FeatureChooserIconDisplayMode featureChooserIconDisplay);
        IGrid<T> ResponseContentType(string responseContentType);
        /// <summary>
        /// Two overloads supply values for the unbound column named by key, one as a dictionary and
        /// one as a list.
        /// </summary>
        IGrid<T> SetUnboundValues(string key, Dictionary<Object, Object> values);
        IGrid<T> SetUnboundValues(string key, List<Object> values);
        /// <summary>
        /// ClientEvents takes a whole event-name-to-handler map, while AddClientEvent below takes a
        /// single pair.
        /// </summary>
        IGrid<T> ClientEvents(Dictionary<string, string> clientEvents);
        IGrid<T> AddClientEvent(string eventName, string eventHandler);
        IGrid<T> DataBind();
        /// <summary>
        /// Render is the only member that returns markup instead of a grid, so it ends a chain.
        /// </summary>
        MvcHtmlString Render();
    }
}
