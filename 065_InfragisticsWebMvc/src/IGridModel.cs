using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Grid;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A grid or a grid's column layout (GridModel implements it): the options the grid wrappers,
    /// the renderer, the features and the data action read and write, the data binding and the
    /// JSON of the options.
    /// </summary>
    public interface IGridModel
    {
        bool? AccessibilityRendering { get; set; }
        bool? AdjustVirtualHeights { get; set; }
        bool? AggregateTransactions { get; set; }
        bool? AlternateRowStyles { get; set; }
        int? AnimationDuration { get; set; }
        bool? AutoAdjustHeight { get; set; }
        bool? AutoCommit { get; set; }
        GridAutoFormat? AutoFormat { get; set; }
        bool? AutoGenerateColumns { get; set; }
        bool? AutoGenerateLayouts { get; set; }
        bool? AutofitLastColumn { get; set; }
        string AvgColumnWidth { get; set; }
        string AvgRowHeight { get; set; }
        string Caption { get; set; }
        ClientDataSourceType ClientDataSourceType { get; set; }
        string CollapseTooltip { get; set; }
        /// <summary>
        /// Each child layout is an IGridModel of its own, so the same options and features apply at
        /// every level.
        /// </summary>
        List<IGridModel> ColumnLayouts { get; set; }
        bool? ColumnVirtualization { get; set; }
        List<GridColumn> Columns { get; set; }
        void DataBind();
        void DataBind(string path, string layout);
        string DataMember { get; set; }
        /// <summary>
        /// Typed as object, but the features cast it to IQueryable in TransformDataSource, so a
        /// source of another type fails there.
        /// </summary>
        object DataSource { get; set; }
        string DataSourceType { get; set; }
        string DataSourceUrl { get; set; }
        string DefaultColumnWidth { get; set; }
        bool? EnableHoverStyles { get; set; }
        bool? EnableResizeContainerCheck { get; set; }
        bool? EnableUTCDates { get; set; }
        string ExpandColWidth { get; set; }
        bool? ExpandCollapseAnimations { get; set; }
        string ExpandTooltip { get; set; }
        FeatureChooserIconDisplayMode? FeatureChooserIconDisplay { get; set; }
        /// <summary>
        /// Each feature's TransformDataSource receives this model and reads DataSource and the data
        /// columns from it.
        /// </summary>
        List<GridFeature> Features { get; set; }
        /// <summary>
        /// Unlike most options here, FixedFooters is bool, not bool?, so it always has a value.
        /// </summary>
        bool FixedFooters { get; set; }
        bool? FixedHeaders { get; set; }
        string ForeignKey { get; set; }
        bool? GenerateCompactJSONResponse { get; set; }
        /// <summary>
        /// Sorting and summaries match the keys named in a request against these columns; a key
        /// that is not found here throws.
        /// </summary>
        List<GridColumn> GetDataColumns(GridModel layout = null);
        string Height { get; set; }
        IDictionary<string, object> HtmlAttributes { get; set; }
        HtmlHelper HtmlHelper { get; set; }
        string ID { get; set; }
        int? InitialExpandDepth { get; set; }
        bool? JsonpRequest { get; set; }
        bool? LoadOnDemand { get; set; }
        bool? LocalSchemaTransform { get; set; }
        bool? MergeUnboundColumns { get; set; }
        bool? OData { get; set; }
        string PrimaryKey { get; set; }
        bool? RenderCheckboxes { get; set; }
        string ResponseContentType { get; set; }
        string ResponseDataKey { get; set; }
        bool? Rest { get; set; }
        RestSetting RestSettings { get; set; }
        bool? RowVirtualization { get; set; }
        void SetUnboundValues(string key, Dictionary<object, object> values);
        void SetUnboundValues(string key, List<object> values);
        bool? ShowHeader { get; set; }
        int? TabIndex { get; set; }
        GridTemplatingEngine? TemplatingEngine { get; set; }
        string ToJson();
        string UpdateUrl { get; set; }
        bool? Virtualization { get; set; }
        VirtualizationMode? VirtualizationMode { get; set; }
        string Width { get; set; }
    }
}
