using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Grid.GroupBy;
using System.Text;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Data;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// Represents the GridRenderer.
    /// </summary>
    public class GridRenderer : RendererBase
    {
        private HtmlHelper _helper;

        /// <summary>
        /// Instantiates the <see cref="GridRenderer"/> class.
        /// </summary>
        public GridRenderer()
        {
        }

        /// <summary>
        /// Instantiates the <see cref="GridRenderer"/> class.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> instance.</param>
        /// <param name="model">The <see cref="GridModel"/> instance.</param>
        public GridRenderer(HtmlHelper helper, IGridModel model)
        {
            _helper = helper;
            Model = model;
        }

        /// <summary>
        /// Gets or sets the <see cref="GridModel"/> instance.
        /// </summary>
        public IGridModel Model { get; set; }

        /// <summary>
        /// Renders the Grid's JavaScript code and a table element
        /// and returns the resulting HTML.
        /// </summary>
        /// <param name="model">The <see cref="GridModel"/> instance.</param>
        /// <returns></returns>
        public string Render(IGridModel model)
        {
            Model = model;
            return Render(false);
        }

        /// <summary>
        /// Renders the Grid's JavaScript code and a table element
        /// and returns the resulting HTML.
        /// </summary>
        /// <param name="useExistingElement">A value indicating whether the table element will be rendered from the Grid's instance or will be used from the page.</param>
        /// <returns></returns>
        public string Render(bool useExistingElement = false)
        {
            //So we can retain generated Grid id, to work with later.
            if (String.IsNullOrEmpty(Model.ID))
            {
                Model.ID = HelperExtensions.GenerateSequentialID(_helper, "Grid");
            }

            //determine wether or not we need localSchemaTransform
            if (!Model.LocalSchemaTransform.HasValue == true)
            {
                if (Model.Columns != null)
                {
                    //as soon as we hit a column that is of type "date" or "time".
                    Model.LocalSchemaTransform = Model.Columns.Any(c => c.DataType == "date" || c.DataType == "time");
                }
                else
                {
                    Model.LocalSchemaTransform = false;
                }
            }

            StringBuilder sb = new StringBuilder();

            // When an existing page element is used, only the script is emitted, and that element
            // must already carry Model.ID.
            if (!useExistingElement)
            {
                var tb = new TagBuilder("table");
                tb.MergeAttribute("id", Model.ID);
                // Custom HTML attributes are merged after the id. MergeAttributes does not replace
                // by default, so an "id" in them leaves Model.ID in place.
                tb.MergeAttributes(Model.HtmlAttributes);
                sb.Append(tb.ToString(TagRenderMode.Normal));
            }

            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#");
            sb.Append(Model.ID);
            // Any child column layout switches the widget to the hierarchical grid. The same test
            // picks the resource name in Resource.
            if (Model.ColumnLayouts.Count > 0)
            {
                sb.Append("').igHierarchicalGrid(");
            }
            else
            {
                sb.Append("').igGrid(");
            }
            sb.Append(Model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// Feature names are gathered from the whole layout tree depth-first. Each name appears
        /// once, in the order it is first met.
        /// </summary>
        private void IdentifyGridFeaturesRecursive(IGridModel model, List<string> result)
        {

            foreach (var feature in model.Features)
            {
                if (result.Contains(feature.Name) == false)
                {
                    result.Add(feature.Name);
                }
            }

            foreach (var childModel in model.ColumnLayouts)
            {
                IdentifyGridFeaturesRecursive(childModel, result);
            }
        }

        public override string Resource
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> uniqueFacadesList = new List<string>();

                IdentifyGridFeaturesRecursive(Model, uniqueFacadesList);

                if (Model.ColumnLayouts.Count > 0)
                {
                    sb.Append("igHierarchicalGrid");
                }
                else
                {
                    sb.Append("igGrid");
                }

                // The resource string is the widget name followed by each unique feature name,
                // separated by dots. For example, a grid with Paging and GroupBy gives
                // "igGrid.Paging.GroupBy".
                foreach (string facadeName in uniqueFacadesList)
                {
                    sb.Append(".");
                    sb.Append(facadeName);
                }

                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// Describes the grouping settings of the <see cref="Grid"/> control.
    /// </summary>
    public class GridGroupBy : GridInheritableFeature
    {
        #region Members
        /// <summary>
        /// The default parameter that will be received by the server to indicate grouping 
        /// on columns. This corresponds to the GroupBy.GroupByUrlKey property.
        /// </summary>
        public const string DEFAULT_KEY = "sort";

        /// <summary>
        /// The default key to the grouping indication in the response to define whether this request
        /// is sorting an ascending order. This corresponds to the GroupBy.GroupByUrlKeyAscValue property.
        /// </summary>
        public const string DEFAULT_ASC_KEY = "asc";

        /// <summary>
        /// The default key to the grouping indication in the response to define whether this request
        /// is sorting in a descending order. This corresponds to the GroupBy.GroupByUrlKeyDescValue property.
        /// </summary>
        public const string DEFAULT_DESC_KEY = "desc";

        /// <summary>
        /// The default key that will recieve grouping information to the response. This corresponds to the
        /// GroupBy.ResultResponseKey property.
        /// </summary>
        public const string DEFAULT_RESULT_RESPONSE_KEY = "GroupBy";

        private GridModel _grid;
        private List<SortExpression> _expressions;
        #endregion

        #region Constructor

        /// <summary>
        /// Ctor.
        /// </summary>
        public GridGroupBy() {
            // The feature name and the response key both default to "GroupBy", which matches the
            // metadata key used in TransformInternal.
            SetString("name", DEFAULT_RESULT_RESPONSE_KEY);
            SetString("resultResponseKey", DEFAULT_RESULT_RESPONSE_KEY);
            // ColumnSettings starts as an empty list, so the loops over it never meet null unless
            // a caller sets it to null.
            this.ColumnSettings = new List<GroupByColumnSetting>();
            GroupByUrlKey = DEFAULT_KEY;
            GroupByUrlKeyAscValue = DEFAULT_ASC_KEY;
            GroupByUrlKeyDescValue = DEFAULT_DESC_KEY;
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets or sets the localized texts of the group by feature.
        /// </summary>
        public Infragistics.Web.Mvc.Grid.GroupBy.GroupByLocale Locale
        {
            get { return this.GetValue<Infragistics.Web.Mvc.Grid.GroupBy.GroupByLocale>("locale"); }
            set { this.SetValue<Infragistics.Web.Mvc.Grid.GroupBy.GroupByLocale>("locale", value); }
        }

        /// <summary>
        /// Gets or sets whether the group rows will initially expand after the grid
        /// has been bound with group by records. Default is "false" showing only one level of
        /// group by records.
        /// </summary>
        public bool? InitialExpand
        {
            get { return GetBool("initialExpand"); }
            set { SetBool("initialExpand", value); }
        }

        /// <summary>
        /// Gets or sets the template used to create the text in grouped rows.
        /// Below is the list of available tokens. Please not that columns used for grouping are generally not rendered in their
        /// corresponding grid cells, unless the <code>showUngroupedColumns</code> property is set to true.
        /// <ol>
        /// <li><code>${elem}</code> The text of the grouped column value.</li>
        /// <li><code>${dataKey}</code> The dataKey of the grouped column.</li>
        /// <li><code>${val}</code> The value of the grouped column (this is different than $(elem) in cases where
        /// 'Formatter' and 'Template' are applied to the column.</li>
        /// <li><code>${col}</code> The header text of the grouped column.</li>
        /// <li><code>${count}</code> The count of items under the group.</li>
        /// <li><code>${level}</code> The hierarchical level, counting from 0.</li>
        /// </ol>
        /// </summary>
        public string GroupedRowTextTemplate
        {
            get { return GetString("groupedRowTextTemplate"); }
            set { SetString("groupedRowTextTemplate", value); }
        }

        /// <summary>
        /// Gets or sets the key of the properties in which the group by information
        /// will be sent from the server to the grid.
        /// </summary>
        public string ResultResponseKey
        {
            get { return GetString("resultResponseKey"); }
            set { SetString("resultResponseKey", value); }
        }

        /// <summary>
        /// Gets or sets the HTML to show in the group by area.
        /// </summary>
        public string EmptyGroupByAreaContent
        {
            get { return GetString("emptyGroupByAreaContent"); }
            set { SetString("emptyGroupByAreaContent", value); }
        }

        /// <summary>
        /// Gets or sets whether the expansion indicators (plus/minus icons that expand/collapse groups) 
        /// will be shown. This property does not affect grouped rows indentation.
        /// </summary>
        public bool? ExpansionIndicatorVisibility
        {
            get { return GetBool("expansionIndicatorVisibility"); }
            set { SetBool("expansionIndicatorVisibility", value); }
        }

        /// <summary>
        /// Gets or sets whether the group by area should be shown above the grid.
        /// Possible values are "visible", "hidden", or "notSpecified". The notSpecified value
        /// can only be applicable for the collapsing child grid.
        /// </summary>
        public GroupAreaVisibility? GroupByAreaVisibility
        {
            get { if (GetString("groupByAreaVisibility") != null) { return (GroupAreaVisibility)Enum.Parse(typeof(GroupAreaVisibility), GetString("groupByAreaVisibility"), true); } return default(GroupAreaVisibility?); }
            // Enum values are stored lowercased. The getter parses them back ignoring case, so the
            // value round-trips.
            set { SetString("groupByAreaVisibility", (value == null) ? null : value.ToString().ToLower()); }
        }

        /// <summary>
        /// Gets or sets a CSS string used to specify label widths.
        /// </summary>
        public string GroupByLabelWidth
        {
            get { return GetString("groupByLabelWidth"); }
            set { SetString("groupByLabelWidth", value); }
        }

        /// <summary>
        /// Gets or sets the opacity (0 - 1) of the column being dragged to the group by area.
        /// </summary>
        public double? LabelDragHelperOpacity
        {
            get { return GetDouble("labelDragHelperOpacity"); }
            set { SetDouble("labelDragHelperOpacity", value); }
        }

        /// <summary>
        /// Gets or sets the grouped rows indentation in pixels.
        /// </summary>
        public int? Indentation
        {
            get { return GetInt("indentation"); }
            set { SetInt("indentation", value); }
        }

        /// <summary>
        /// Gets or sets the default sorting direction when sorting a column.
        /// </summary>
        public string DefaultSortingDirection
        {
            get { return GetString("defaultSortingDirection"); }
            set { SetString("defaultSortingDirection", value); }
        }

        /// <summary>
        /// Gets or sets whether the grouping will be done remotely or only on the client.
        /// </summary>
        /// <remarks>
        /// Default for GroupBy and Paging is set to "remote" (since the grid is remote-paging enabled
        /// by default); alternatively you can set the feature to "local" - this will perform grouping 
        /// on the initially loaded set of records.
        /// </remarks>
        public OpType? Type
        {
            get { if (GetString("type") != null) { return (OpType)Enum.Parse(typeof(OpType), GetString("type"), true); } return default(OpType?); }
            set { SetString("type", (value == null) ? null : value.ToString().ToLower()); }
        }

        /// <summary>
        /// Gets or sets the paging mode of the group by feature 
        /// It's either dataRecordsOnly or allRecords
        /// </summary>
        public GroupByPagingMode? PagingMode
        {
            get
            {
                string val = GetString("pagingMode");
                if (!string.IsNullOrEmpty(val))
                {
                    // Parsing ignores case, so both the camelCase stored form and the enum's own
                    // casing are accepted.
                    return (GroupByPagingMode)Enum.Parse(typeof(GroupByPagingMode), val, true);
                }
                return default(GroupByPagingMode?);
            }
            set
            {
                string val = value.HasValue ? value.ToString() : null;
                if (!string.IsNullOrEmpty(val))
                {
                    // The client expects camelCase enum names. For example, DataRecordsOnly is
                    // sent as "dataRecordsOnly", and a null value clears the setting.
                    val = char.ToLowerInvariant(val[0]) + val.Substring(1);
                }
                SetString("pagingMode", val);
            }
        }

        /// <summary>
        /// A <see cref="GroupBySummarySettings"/> model used to create a <em>igGroupBySummarySettings</em> JSON string as value to the 
        /// <em>groupBySummarySettings</em> parameter inside the igHierarchicalGrid groupBy feature.
        /// </summary>
        public GroupBySummarySettings SummarySettings
        {
            get { return this.GetModel<GroupBySummarySettings>("summarySettings"); }
            set { this.SetModel<GroupBySummarySettings>("summarySettings", value); }
        }

        /// <summary>
        /// Gets a collection that can be used to programmatically specify whether specific
        /// columns will be initially removed from (ungrouped columns) or added to the group by area
        /// (grouped columns). Also describes the summaries per column.
        /// If a column was removed using the group remove button, its index will be added to this 
        /// collection as grouped:false.
        /// </summary>
        public List<Infragistics.Web.Mvc.Grid.GroupBy.GroupByColumnSetting> ColumnSettings
        {
            get { return this.GetIEnumerable<List<Infragistics.Web.Mvc.Grid.GroupBy.GroupByColumnSetting>>("columnSettings"); }
            set { this.SetIEnumerable<List<Infragistics.Web.Mvc.Grid.GroupBy.GroupByColumnSetting>>("columnSettings", value); }
        }

        /// <summary>
        /// Gets or sets the expand tooltip.
        /// </summary>
        public string ExpandTooltip
        {
            get { return GetString("expandTooltip"); }
            set { SetString("expandTooltip", value); }
        }

        /// <summary>
        /// Gets or sets the collapse tooltip.
        /// </summary>
        public string CollapseTooltip
        {
            get { return GetString("collapseTooltip"); }
            set { SetString("collapseTooltip", value); }
        }

        /// <summary>
        /// Gets or sets the remove button tooltip.
        /// </summary>
        public string RemoveButtonTooltip
        {
            get { return GetString("removeButtonTooltip"); }
            set { SetString("removeButtonTooltip", value); }
        }

        /// <summary>
        /// Gets or sets the parameter key that will be taken from the response to
        /// specify columns for grouping. 
        /// You should use this in the case the grid is configured to work in remote mode.
        /// </summary>
        public string GroupByUrlKey
        {
            get { return GetString("groupByUrlKey"); }
            set { SetString("groupByUrlKey", value); }
        }

        /// <summary>
        /// Gets or sets the value used for grouping in sorting is done for the Key corresponds to the GroupBy.Key property of type ascending. 
        /// You should use this in the case the grid is configured to work in remote mode.
        /// </summary>
        public string GroupByUrlKeyAscValue
        {
            get { return GetString("groupByUrlKeyAscValue"); }
            set { SetString("groupByUrlKeyAscValue", value); }
        }

        /// <summary>
        /// Gets or sets the value used for grouping in sorting is done for the Key corresponds to the GroupBy.Key property of type descending.
        /// You should use this in the case the grid is configured to work in remote mode.
        /// </summary>
        public string GroupByUrlKeyDescValue
        {
            get { return GetString("groupByUrlKeyDescValue"); }
            set { SetString("groupByUrlKeyDescValue", value); }
        }

        /// <summary>
        /// The ID of a widget that will be used as a a General Dialog container. This must a Dialog Widget and it will be 
        /// added/appended to the cache of currently registered General Dialog containers
        /// </summary>
        public string DialogWidget
        {
            get { return GetString("dialogWidget"); }
            set { SetString("dialogWidget", value); }
        }

        /// <summary>
        /// Gets or sets the inherit property value for the feature. If the value
        /// is not set, the parent is not specified or the parent doesnt have the feature
        /// at all the child grid features will be as they are defined and will not affect each other.
        /// 
        /// If the value is true the feature for the child grid will behave the same way as the
        /// parent grid for this specific feature. 
        /// 
        /// In the case the inherited child grid needs to have different settings while cosidering
        /// the parents feature settings.
        /// 
        /// If the inherit value is false, and the parent grid has a feature the result will be
        /// the combination of the both like follows.
        /// 
        /// for string features the child grids setting will override only the features
        /// that are specified. For example: parent grid has paging and grorup by feature
        /// and the child grid has only a Group By feature with value \"false\", the result
        /// after the combination for the child grid will be -> paging: true and group by: false.
        /// 
        /// for IList features - inherit mean that the feature will be taken from the parent and inserted
        /// on the current position of the child grids feature collection. the result will be the parent
        /// grids feature followed by the child grids features. For example: parent grid has group by and 
        /// the child grids has only paging, the result will be a collection of group by and paging.
        /// </summary>
        public override bool? Inherit
        {
            get { return GetBool("inherit"); }
            set { SetBool("inherit", value); }
        }
        public Infragistics.Web.Mvc.Grid.GroupBy.GroupByGroupSummaries GroupSummaries
        {
            get
            {
                var res = new GroupByGroupSummaries();

                // "groupSummaries" holds either a bool or a list of summaries. Whichever type is
                // stored fills the matching member, and the other stays at its default.
                if (this.ValidValueType<bool?>("groupSummaries"))
                {

                    res.enable = GetBool("groupSummaries"); 
                }
                else if (this.ValidValueType<List<GroupByGroupSummary>>("groupSummaries"))
                {
                    res.summaries = this.GetIEnumerable<List<GroupByGroupSummary>>("groupSummaries");
                }
                return res;


            }
            set
            {
                // A null enable flag means a list was given. The list is stored in place of the
                // bool, under the same key.
                if (value.enable == null)
                {
                    this.SetIEnumerable<List<GroupByGroupSummary>>("groupSummaries", value.summaries);
                    return;
                }
                SetBool("groupSummaries", value.enable);
            }
        }
        public GroupSummariesPositionMode? GroupSummariesPosition
        {
            get { if (GetString("groupSummariesPosition") != null) { return (GroupSummariesPositionMode)Enum.Parse(typeof(GroupSummariesPositionMode), GetString("groupSummariesPosition"), true); } return default(GroupSummariesPositionMode?); }
            set { SetString("groupSummariesPosition", (value == null) ? null : value.ToString().ToLower()); }
        }
        /// <summary>
        /// Transforms the Grid DataSource based on provided querystring.
        /// </summary>
        /// <param name="queryString">The querystring.</param>
        /// <param name="grid">The grid.</param>
        /// <param name="queryable">The queryable.</param>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {

            string layout = queryString["layout"];
            _grid = grid as GridModel;

            // Because the button for "apply GroupBy" might need to combine the current query string with the new one,
            // (due to paging being applied to the current set of top level rows) some browsers (e.g. Safari)
            // submit multiple "layout" values in the query string. This code finds the right <code>layout</code>
            // in such cases, if the layout isn't the one we're looking for we go on normal execution -> returning DataSource

            bool layoutIsArray = (!string.IsNullOrEmpty(layout)) ? (layout.Contains(',')) : false;
            
            if (layoutIsArray)
            {
                // Each key is flattened into (key, value) pairs, so a repeated key yields one pair
                // per submitted value instead of one comma-joined string.
                var qs = queryString.AllKeys.SelectMany(queryString.GetValues, (k, v) => new { key = k, value = v });
                foreach (var queryParam in qs)
                {
                    if (queryParam.key == "layout")
                    {
                        layout = queryParam.value;
                        break;
                    }
                }
            } 
            // The data source is returned unchanged when the request targets another grid. There
            // are three cases: a layout is named but this is the root grid; no layout is named but
            // this is a child layout; or a layout is named that is not this layout's Key.
            if ((layout != null && !(grid is IGridColumnLayoutModel)) || 
                (layout == null && grid is IGridColumnLayoutModel) || 
                (layout != null && grid is IGridColumnLayoutModel && layout != ((IGridColumnLayoutModel)grid).Key))
            {
                queryable = (IQueryable)grid.DataSource;
                return;
            }

            // Summary requests from the query string are merged into ColumnSettings before the
            // expressions are built, so TransformInternal sees them later.
            FillColumnSettings(queryString);

            var expressions = new List<SortExpression>();

            // Any query string at all means grouping comes from the request, under the
            // GroupByUrlKey parameter. Only an empty query string falls back to the
            // configured ColumnSettings.
            if (queryString.Count > 0)
            {
                // build GroupBy response:
                SortingExtensions.BuildExpressions(expressions, queryString, GroupByUrlKey, grid.GetDataColumns());
            }
            else if (this.Type != OpType.Local)
            {
                foreach (GroupByColumnSetting columnSetting in this.ColumnSettings)
                {
                    if (columnSetting.IsGroupBy != null && columnSetting.IsGroupBy == true)
                    {
                        SortExpression expression = new SortExpression();
                        // A setting with only a column index is resolved to a data column key. A
                        // negative index leaves the expression key unset, while an explicit
                        // ColumnKey is used as it stands.
                        if (columnSetting.ColumnKey == null && columnSetting.ColumnIndex.HasValue)
                        {
                            if (columnSetting.ColumnIndex.Value >= 0)
                            {
                                expression.Key = grid.GetDataColumns()[columnSetting.ColumnIndex.Value].Key;
                            }
                        }
                        else
                        {
                            expression.Key = columnSetting.ColumnKey;
                        }
                        // Groups taken from the initial settings are always ascending.
                        expression.Mode = SortMode.Ascending;

                        expressions.Add(expression);
                    }
                }
            }
            // Expressions are kept for TransformInternal, which runs later on the same instance
            // when the response is handled.
            this._expressions = expressions;
            if (expressions.Count > 0)
            {
                // Grouping is applied through LINQ ordering, which is rejected for DataTable or
                // DataSet sources. This throws before any ordering is attempted.
                if (this._grid.IsDataSetTableSource == true)
                {
                    throw new Exception(SR.GetString("LINQ_Expressions_Not_Supported_For_DataTable_Or_DataSet"));
                }
                // Grouping on the server is carried out as ordering, so records of the same group
                // end up next to each other.
                var result = ((IQueryable)grid.DataSource).OrderBy(expressions);
                queryable = result;
                return;
            }
            queryable = (IQueryable)grid.DataSource;
        }

        /// <summary>
        /// Handles a response from the server.
        /// </summary>
        /// <param name="result">The result.</param>
        public override void HandleResponse(LargeJsonResult result)
        {
            WrappedGridResponse data = result.Data as WrappedGridResponse;
            TransformInternal(data);
        }

        /// <summary>
        /// Handles a response from the server.
        /// </summary>
        /// <param name="response">The result.</param>
        public override void HandleResponse(WrappedGridResponse response)
        {
            TransformInternal(response);
        }

        private void TransformInternal(WrappedGridResponse response)
        {
            // When there is no original data source, no group metadata is added, because every
            // per-group count below is run against it.
            if (this._grid.OriginalDataSource == null)
                return;

            // we operate based on original data source of grid. the original might be different
            // if we are using different paging implementation, so we have to get the original count 

            int totalcount;

            // if count isn't passed from the client, find it from paging feature:
            if ((totalcount = response.TotalRecordsCount) == 0)
            {
                for (int i = 0; i < _grid.Features.Count; i++)
                {
                    if (_grid.Features[i] is IRecordCountProvider)
                        totalcount = ((IRecordCountProvider)_grid.Features[i]).TotalRecordsCount ?? 0;//paging is only provider atm.
                }
            }

            // Counts and summaries are built only when a positive total is known. A total of zero
            // from both the response and every IRecordCountProvider leaves the response without
            // GroupBy metadata.
            if (totalcount > 0)
            {
                // _expressions is only set in TransformDataSource. A response handled without that
                // call first starts from an empty list.
                if (_expressions == null)
                {
                    _expressions = new List<SortExpression>();
                }

                // If TransformDataSource produced no grouping expressions, every data column
                // becomes a candidate group key, except columns whose column setting has
                // AllowGrouping set to false. For example, columns A, B and C with B disallowed
                // give the keys A and C.
                if (_expressions.Count == 0)
                {
                    foreach (GridColumn column in this._grid.GetDataColumns())
                    {
                        SortExpression expression = new SortExpression();
                        expression.Key = column.Key;
                        bool addItem = true;
                        foreach (GroupByColumnSetting item in this.ColumnSettings)
                        {
                            if (item.ColumnKey == expression.Key)
                            {
                                if (item.AllowGrouping == false)
                                {
                                    addItem = false;
                                    break;
                                }
                            }
                        }
                        
                        if (addItem) {
                            _expressions.Add(expression);
                        }
                    }
                }

                IQueryable ds = (IQueryable)this._grid.DataSource;
                var res = new Dictionary<string, Dictionary<string, object>>();

                List<object> bounds = new List<object>();

                //Get the first record
                IQueryable firstRec = ds.Take(1);

                //Get the last record from which set to start counting from.
                IQueryable previous = ds.Skip(ds.Count() - 1);
                IQueryable lastRec = previous.Take(1);

                //Add the first record to the back of the IEnumerable
                foreach(var item in firstRec)
                {
                    bounds.Add(item);
                }

                //Add the last record to the back of the IEnumerable
                foreach(var item in lastRec)
                {
                    bounds.Add(item);
                }

                // Output shape: res[columnKey][groupValue] = record count, and res[columnKey + "_"
                // + function][groupValue] = summary value. For example, res["Country"]["UK"] = 12
                // and res["Price_Sum"]["UK"] = 340.5.
                foreach (var item in bounds)
                {
                    // iterate all defined expressions, HM #54934
                    var properties = item.GetType().GetProperties();
                    foreach (var exp in _expressions)
                    {
                        var columnKey = exp.Key;
                        if (!res.ContainsKey(columnKey)) {
                            res.Add(columnKey, new Dictionary<string, object>());
                        }
                        
                        foreach (var property in properties)
                        {
                            if (property.Name == columnKey)
                            {
                                // for each item, try to add the corresponding record to dictionary
                                var value = property.GetValue(item, new object[] { });
                                // Group values are keyed by their invariant-culture text, so 1.5
                                // becomes "1.5" whatever the server culture. A null value is keyed
                                // as the literal text "null".
                                var key = string.Format(CultureInfo.InvariantCulture, "{0}", value);
                                if (value == null)
                                    key = "null";
                                // When the first and last records share a group value, that group
                                // is counted once. The second occurrence stops the property scan
                                // for this expression.
                                if(res[columnKey].ContainsKey(key))
                                {
                                    break;
                                }

                                // for each new record we need to ask how much records we will have here
                                int recs = 1;
                                // The group size is counted by filtering the original data source
                                // with an "equals" filter on the key text. The count therefore
                                // covers the whole unpaged set, not just the current page.
                                var expr = new FilterExpression();
                                expr.Key = exp.Key;
                                expr.Condition = "equals";
                                expr.Expr = key;
                                GridColumn column = null;
                                foreach (GridColumn col in this._grid.GetDataColumns())
                                {
                                    if (col.Key == exp.Key)
                                    {
                                        column = col;
                                        break;
                                    }
                                }
                                expr.Column = column;
                                var fexpressions = new List<FilterExpression>();
                                fexpressions.Add(expr);
                                var originalDs = this._grid.OriginalDataSource;
                                // The same filtered set feeds the summaries below, so each summary
                                // is computed over the whole group in the original data.
                                var queryableAfterFilters = originalDs.Where(FilteringExtensions.BuildPredicate(fexpressions, null));
                                recs = queryableAfterFilters.Count();
                                

                                //Append summary information
                                foreach (var setting in this.ColumnSettings)
                                {
                                    foreach (var groupBySummary in setting.Summaries)
                                    {
                                        // Settings given only by column index get their ColumnKey
                                        // filled in here, as long as the index is below the data
                                        // column count. This changes the stored setting, so later
                                        // passes see the key directly.
                                        if (setting.ColumnKey == null)
                                        {
                                            if (setting.ColumnIndex != null && _grid != null)
                                            {
                                                if (_grid.GetDataColumns().Count > setting.ColumnIndex)
                                                {
                                                    setting.ColumnKey = _grid.GetDataColumns()[setting.ColumnIndex.Value].Key;
                                                }
                                            }
                                        }
                                        var summarykey = setting.ColumnKey + "_" + groupBySummary.SummaryFunction;
                                        object summaryValue = null;
                                        // The column's DataType is passed to the summary
                                        // calculation when the column exists. When no data column
                                        // has this key, null is passed instead.
                                        var type = _grid.GetDataColumns().FirstOrDefault(c => c.Key == setting.ColumnKey)?.DataType;
                                        
                                        summaryValue = SummaryUtils.Calculate(queryableAfterFilters, groupBySummary.SummaryFunction, setting.ColumnKey, type);
                                       
                                        if (!res.ContainsKey(summarykey))
                                        {
                                            res.Add(summarykey, new Dictionary<string, object>());
                                        }
                                        // A summary value is stored only the first time a group
                                        // value is seen for that key. Later calls do not overwrite
                                        // it.
                                        if (!res[summarykey].ContainsKey(key))
                                        {
                                            res[summarykey].Add(key, summaryValue);
                                        }
                                    }
                                }

                                // The count is added after the summaries. The ContainsKey check
                                // above ensures this key is new, so Add cannot throw a
                                // duplicate-key error here.
                                res[columnKey].Add(key, recs);
                                break;
                            }
                        }
                    }
                }

                // Metadata is written under ResultResponseKey.
                response.AddMetadata(ResultResponseKey, res);
            }
        }

        /// <summary>
        /// Adds any needed info before rendering the JT.
        /// </summary>
        /// <param name="store">The list of arguments.</param>
        /// <returns></returns>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // Remote grouping cannot be combined with AllRecords paging mode. That combination
            // throws while the JSON is being built.
            if (this.Type == OpType.Remote)
            {
                if (this.PagingMode == GroupByPagingMode.AllRecords)
                {
                    throw new Exception(SR.GetString("GridGroupBy_Not_Supported_RemotePaging_With_PagingMode_AllRecords"));
                }

                // we default to dataRecordsOnly in the case of remote server             
                if (this.PagingMode == null)
                {
                    PagingMode = GroupByPagingMode.DataRecordsOnly;
                }
            }
            return base.JsonFromModelStore(store);
        }

        private void FillColumnSettings(NameValueCollection queryString)
        {
            foreach (var key in queryString.Keys)
            {
                var gskey = key.ToString();
                // Summary requests arrive as keys of the form "gs(ColumnKey)" with comma-separated
                // function names, for example "gs(Price)=Sum,Avg".
                if (gskey.StartsWith("gs("))
                {
                    // Everything from the first "(" is kept and all parentheses are stripped, so
                    // "gs(Price)" gives "Price".
                    var columnKey = gskey.Substring(gskey.IndexOf("(")).Replace("(", "").Replace(")", "");
                    var summary = queryString[key.ToString()];
                    GroupByColumnSetting setting = null;
                    foreach (var columSetting in this.ColumnSettings)
                    {
                        if (columSetting.ColumnKey == columnKey)
                        {
                            setting = columSetting;
                            break;
                        }
                    }
                    // A column not yet in ColumnSettings gets a new setting, so summaries can be
                    // requested for columns the page never configured.
                    if (setting == null)
                    {
                        setting = new GroupByColumnSetting();
                        setting.ColumnKey = columnKey;
                        this.ColumnSettings.Add(setting);
                    }
                    
                    var summaries = summary.Split(',');
                    for (int i = 0; i < summaries.Length; i++)
                    {
                        SummaryFunction res = SummaryFunction.Avg;
                        // Enum.TryParse is case-sensitive here. An unknown function name throws
                        // and reports the whole value, not just the bad part.
                        if (!Enum.TryParse(summaries[i], out res)) {
                            throw new Exception(SR.GetString("Summary_Function_Not_Recongized", summary));
                        }
                        var sumobj = new GroupBySummary();
                        sumobj.SummaryFunction = res;
                        // Summaries are appended, not replaced, so repeated calls on the same
                        // instance add the functions again.
                        setting.Summaries.Add(sumobj);
                    }                    
                }

            }
        }


        /// <summary>
        /// Gets or sets the text displayed in the settings button's tooltip when the modal settings are off.
        /// </summary>
        public string FeatureChooserText
        {
            get { return GetString("featureChooserText"); }
            set { SetString("featureChooserText", value); }
        }


        /// <summary>
        /// Gets or sets the text displayed in the settings button's tooltip when the modal settings are open.
        /// </summary>
        public string FeatureChooserTextHide
        {
            get { return GetString("featureChooserTextHide"); }
            set { SetString("featureChooserTextHide", value); }
        }


        /// <summary>
        /// Gets or sets whether the Apply Settings button will automatically triggered for grouping and ungrouping columns.
        /// </summary>
        public bool? ModalDialogGroupByOnClick
        {
            get { return GetBool("modalDialogGroupByOnClick"); }
            set { SetBool("modalDialogGroupByOnClick", value); }
        }


        /// <summary>
        /// Gets or sets the text shown in the apply/group by button.
        /// </summary>
        public string ModalDialogGroupByButtonText
        {
            get { return GetString("modalDialogGroupByButtonText"); }
            set { SetString("modalDialogGroupByButtonText", value); }
        }


        /// <summary>
        /// Gets or sets the caption of the descending group by button.
        /// </summary>
        public string ModalDialogCaptionButtonDesc
        {
            get { return GetString("modalDialogCaptionButtonDesc"); }
            set { SetString("modalDialogCaptionButtonDesc", value); }
        }


        /// <summary>
        /// Gets or sets the caption of the ascending group by button.
        /// </summary>
        public string ModalDialogCaptionButtonAsc
        {
            get { return GetString("modalDialogCaptionButtonAsc"); }
            set { SetString("modalDialogCaptionButtonAsc", value); }
        }


        /// <summary>
        /// Gets or sets the caption of the ungroup button.
        /// </summary>
        public string ModalDialogCaptionButtonUngroup
        {
            get { return GetString("modalDialogCaptionButtonUngroup"); }
            set { SetString("modalDialogCaptionButtonUngroup", value); }
        }


        /// <summary>
        /// Gets or sets the text shown on the dialog's title bar.
        /// </summary>
        public string ModalDialogCaptionText
        {
            get { return GetString("modalDialogCaptionText"); }
            set { SetString("modalDialogCaptionText", value); }
        }


        /// <summary>
        /// Gets or sets the label preceding the drop down showing the columns for grouping.
        /// </summary>
        public string ModalDialogDropDownLabel
        {
            get { return GetString("modalDialogDropDownLabel"); }
            set { SetString("modalDialogDropDownLabel", value); }
        }


        /// <summary>
        /// Gets or sets the label displayed in the Tooltip when hovering over the children - child grid indicator in the column chooser/group by view.  Should be used if children - child grid indicator is going to be changed.
        /// </summary>
        public string ModalDialogRootLevelHierarchicalGrid
        {
            get { return GetString("modalDialogRootLevelHierarchicalGrid"); }
            set { SetString("modalDialogRootLevelHierarchicalGrid", value); }
        }


        /// <summary>
        /// Gets or sets the caption of the button that opens the dropdown for selecting a column for grouping.
        /// </summary>
        public string ModalDialogDropDownButtonCaption
        {
            get { return GetString("modalDialogDropDownButtonCaption"); }
            set { SetString("modalDialogDropDownButtonCaption", value); }
        }


        /// <summary>
        /// Gets or sets the label of the button that clears all columns in the group by view.
        /// </summary>
        public string ModalDialogClearAllButtonLabel
        {
            get { return GetString("modalDialogClearAllButtonLabel"); }
            set { SetString("modalDialogClearAllButtonLabel", value); }
        }


        /// <summary>
        /// Gets or sets the number of milliseconds the dialog animation will take.
        /// </summary>
        public int? ModalDialogAnimationDuration
        {
            get { return GetInt("modalDialogAnimationDuration"); }
            set { SetInt("modalDialogAnimationDuration", value); }
        }


        /// <summary>
        /// Gets or sets the text in the section of the modal dialog to select columns.  This value is not displayed when using a UI Theme.
        /// </summary>
        public string EmptyGroupByAreaContentSelectColumns
        {
            get { return GetString("emptyGroupByAreaContentSelectColumns"); }
            set { SetString("emptyGroupByAreaContentSelectColumns", value); }
        }


        /// <summary>
        /// Gets or sets the text for the section header in the dialog to select columns for grouping.
        /// </summary>
        public string EmptyGroupByAreaContentSelectColumnsCaption
        {
            get { return GetString("emptyGroupByAreaContentSelectColumnsCaption"); }
            set { SetString("emptyGroupByAreaContentSelectColumnsCaption", value); }
        }


        /// <summary>
        /// Gets or sets the width of the dropdown for adding columns.  The number value is expressed
        /// in pixels but the value can be set to "auto" or a percentage.  If value does not include "auto",
        /// "px", or "%", the system assumes it is a number expressed in pixels.
        /// </summary>
        public string ModalDialogDropDownWidth
        {
            get { return GetString("modalDialogDropDownWidth"); }
            set { SetString("modalDialogDropDownWidth", value); }
        }


        /// <summary>
        /// Gets or sets the width of the dropdown and the drop area for columns.  The number value is expressed
        /// in pixels but the value can be set to "auto" or a percentage.  If value does not include "auto",
        /// "px", or "%", the system assumes it is a number expressed in pixels.
        /// </summary>
        public string ModalDialogDropDownAreaWidth
        {
            get { return GetString("modalDialogDropDownAreaWidth"); }
            set { SetString("modalDialogDropDownAreaWidth", value); }
        }


        /// <summary>
        /// Gets or sets the width of the modal dialog.  The number value is expressed
        /// in pixels but the value can be set to "auto" or a percentage.  If value does not include "auto",
        /// "px", or "%", the system assumes it is a number expressed in pixels.
        /// </summary>
        public string ModalDialogWidth
        {
            get { return GetString("modalDialogWidth"); }
            set { SetString("modalDialogWidth", value); }
        }


        /// <summary>
        /// Gets or sets the height of the modal dialog.  The number value is expressed
        /// in pixels but the value can be set to "auto" or a percentage.  If value does not include "auto",
        /// "px", or "%", the system assumes it is a number expressed in pixels.
        /// </summary>
        public string ModalDialogHeight
        {
            get { return GetString("modalDialogHeight"); }
            set { SetString("modalDialogHeight", value); }
        }


        /// <summary>
        /// Gets or sets the text to display in the apply button.
        /// </summary>
        public string ModalDialogButtonApplyText
        {
            get { return GetString("modalDialogButtonApplyText"); }
            set { SetString("modalDialogButtonApplyText", value); }
        }


        /// <summary>
        /// Gets or sets the text to display in the cancel button.
        /// </summary>
        public string ModalDialogButtonCancelText
        {
            get { return GetString("modalDialogButtonCancelText"); }
            set { SetString("modalDialogButtonCancelText", value); }
        }


        /// <summary>
        /// Gets or sets the Boolean that makes the GroupBy feature use the grid column format settings when displaying group rows.
        /// </summary>
        public bool? UseGridColumnFormatter
        {
            get { return GetBool("useGridColumnFormatter"); }
            set { SetBool("useGridColumnFormatter", value); }
        }


        /// <summary>
        /// Sets the containment of the dialog when preArrangingColumns is set to true. For example, could be a jQuery selector.
        /// </summary>
        public string GroupByDialogContainment
        {
            get { return GetString("groupByDialogContainment"); }
            set { SetString("groupByDialogContainment", value); }
        }

        /// <summary>
        /// A value indicating whether the sorted columns will be persisted.
        /// </summary>
        public bool? Persist
        {
            get { return GetBool("persist"); }
            set { SetBool("persist", value); }
        }

        #endregion
    }
}
