using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web;
using Infragistics.Web.Mvc;
using System.Web.Security;
using System.Security.Cryptography;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents an IgTreeGrid paging setup for MVC.
    /// </summary>
    public class TreeGridPaging : GridPaging
    {
        /// <summary>
        /// The query string key holding the context row mode.
        /// </summary>
        public const string CONTEXT_ROW_MODE_KEY = "paging.contextRowMode";

        /// <summary>
        /// The query string key holding the paging mode.
        /// </summary>
        public const string MODE_KEY = "paging.mode";

        private string _childDataKey;

        private TreeGridModel _grid;

        /// <summary>
        /// Constructs a new instance of <see cref="TreeGridPaging"/>.
        /// </summary>
        public TreeGridPaging() 
        {
            //Default the paging mode to RootLevelOnly.
            Mode = TreeGridPagingMode.RootLevelOnly;

            //Default the ContextRowMode to None.
            ContextRowMode = TreeGridPagingContextRowMode.None;
        }

        /// <summary>
        /// Specifies the paging mode of the <see cref="Infragistics.Web.UI.GridControls.TreeGrid"/>.
        /// </summary>
        public TreeGridPagingMode? Mode
        {
            get
            {
                string mode = GetString("mode");
                if (String.IsNullOrEmpty(mode))
                {
                    return null;
                }
                return (TreeGridPagingMode)Enum.Parse(typeof(TreeGridPagingMode), mode, true);
            }
            set
            {
                string val = value.ToString();
                // The enum name is stored with its first letter lowered, so AllLevels becomes
                // "allLevels". That is the same spelling the query string check expects. The
                // getter parses ignoring case, so both forms read back.
                SetString("mode", value != null ? val[0].ToString().ToLower() + val.Substring(1) : null);
            }
        }

        /// <summary>
        /// Specifies the behavior of context rows with the <see cref="Infragistics.Web.UI.GridControls.TreeGrid"/>.
        /// </summary>
        public TreeGridPagingContextRowMode? ContextRowMode
        {
            get
            {
                string contextRowMode = GetString("contextRowMode");
                if (String.IsNullOrEmpty(contextRowMode))
                {
                    return null;
                }
                return (TreeGridPagingContextRowMode)Enum.Parse(typeof(TreeGridPagingContextRowMode), contextRowMode, true);
            }
            set
            {
                string val = value.ToString(); 
                SetString("contextRowMode", value != null ? val[0].ToString().ToLower() + val.Substring(1) : null); 
            }
        }

        /// <summary>
        /// Specifies the text to display for a loading context row when loading proxy records on demand.
        /// </summary>
        public string ContextRowLoadingText
        {
            get
            {
                return GetString("contextRowLoadingText");
            }
            set
            {
                SetString("contextRowLoadingText", value);
            }

        }

        /// <summary>
        ///Specifies the text to display for root level items when <see cref="Infragistics.Web.UI.GridControls.TreeGridPaging.ContextRowMode"/> is set to <see cref="Infragistics.Web.UI.GridControls.TreeGridPagingContextRowMode.Breadcrumb"/>
        /// </summary>
        public string ContextRowRootText
        {
            get
            {
                return GetString("contextRowRootText");
            }
            set
            {
                SetString("contextRowRootText", value);
            }
        }

        /// <summary>
        /// Specifies the breadcrumb key field for the <see cref="Infragistics.Web.UI.GridControls.TreeGridPaging.ContextRowMode"/> of <see cref="Infragistics.Web.UI.GridControls.TreeGridPagingContextRowMode.Breadcrumb"/>.
        /// </summary>
        public string BreadcrumbKey
        {
            get { return GetString("breadcrumbKey"); }
            set { SetString("breadcrumbKey", value); }
        }

        /// <summary>
        /// Specifies the separator to use for joining breadcrumb items when <see cref="Infragistics.Web.UI.GridControls.TreeGridPaging.ContextRowMode"/>
        /// is set to <see cref="Infragistics.Web.UI.GridControls.TreeGridPagingContextRowMode.Breadcrumb"/>.
        /// </summary>
        public string BreadcrumbDelimiter
        {
            get { return GetString("breadcrumbDelimiter"); }
            set { SetString("breadcrumbDelimiter", value); }
        }

        /// <summary>
        /// Specifies a function name to invoke when a context row is rendering, allowing the application to provide their own HTML for rendering.
        /// </summary>
        public string RenderContextRowFunc
        {
            get { return GetString("renderContextRowFunc"); }
            set { SetString("renderContextRowFunc", value); }
        }

        private List<object> _ancestors;

        /// <summary>
        /// Determines and returns the ancestors for a <see cref="Infragistics.Web.Mvc.TreeGridModel"/> dataSource.
        /// </summary>
        /// <param name="record">The record for which to find ancestors.</param>
        /// <param name="grid">A <see cref="Infragistics.Web.Mvc.TreeGridModel"/> instance.</param>
        /// <returns>A collection of ancestors, listed in depth order.</returns>
        public List<object> GetAncestors(object record, TreeGridModel grid)
        {
            TreeGridDataSourceSettings settings = grid.DataSourceSettings;
            string levelPropertyName = string.Empty;

            List<object> ancestors = new List<object>();
            int i;

            if (record == null) return ancestors;

            ancestors.Add(record);

            if (settings != null)
            {
                levelPropertyName = settings.PropertyDataLevel;
            }

            // Without a level property name the levels cannot be compared, so the result is just
            // the record.
            if (string.IsNullOrEmpty(levelPropertyName)) return ancestors;

            Dictionary<string, object> metadata = grid.GetMetadataForRecord(record);
            int? prevLevel = null;
            if (metadata.ContainsKey(levelPropertyName))
            {
                // The unboxing cast needs the stored level to be a boxed int; any other type
                // throws.
                prevLevel = (int)metadata[levelPropertyName];
            }

            // A record with no level value, or at level 0, has no ancestors to look for.
            if (!prevLevel.HasValue || prevLevel == 0) return ancestors;

            IList records = grid.FlatVisibleData;
            int currIndex = records.IndexOf(record);
            // IndexOf gives -1 when the record is not in the visible list. At 0 there is no
            // earlier row, so either way only the record itself is returned.
            if (currIndex <= 0) return ancestors;

            // This walks backwards through the flat visible list. The nearest earlier record with
            // a lower level than the last one found is the next ancestor. For levels [0,1,2,1,2]
            // and the record at index 4 (level 2), index 3 (level 1) is taken, then index 0 (level
            // 0), and the loop stops.
            for (i = currIndex - 1; i >= 0; i--)
            {
                object rec = records[i];
                metadata = grid.GetMetadataForRecord(rec);
                int? currLevel = null;
                if (metadata.ContainsKey(levelPropertyName))
                {
                    currLevel = (int)metadata[levelPropertyName];
                }

                if (currLevel.HasValue && currLevel < prevLevel)
                {
                    ancestors.Add(rec);
                    prevLevel = currLevel;
                    if (prevLevel == 0) break;
                }
            }

            // Records were collected from the record upward, so reversing puts the root first and
            // the record itself last.
            ancestors.Reverse();

            return ancestors;
        }

        /// <summary>
        /// Processes a query string in light of the current state of the grid and the properties of the paging instance.
        /// </summary>
        /// <param name="queryString">The query string (usually from a request filter).</param>
        /// <param name="grid">The grid being operated upon.</param>
        /// <param name="queryable">The <see cref="System.Linq.IQueryable"/> to transform.</param>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            //Set the type to remote if both the paging indexes are set in the query string
            bool forceRemote = (queryString[PageIndexUrlKey] != null && queryString[PageSizeUrlKey] != null) ||
                (this.Type.HasValue && this.Type.Value == OpType.Remote);

            if (forceRemote)
            {
                // Forcing Remote here also changes what HandleResponse later emits, because the
                // ancestors metadata depends on Type being Remote.
                this.Type = OpType.Remote;
            }

            // This compares case-sensitively with the camel-cased form the Mode setter writes, so
            // only "allLevels" switches the mode. Any other value keeps the current mode rather
            // than resetting it.
            if (queryString[MODE_KEY] == "allLevels")
            {
                this.Mode = TreeGridPagingMode.AllLevels;
            }

            string contextRowMode = queryString[CONTEXT_ROW_MODE_KEY];

            if (contextRowMode != null)
            {
                contextRowMode = contextRowMode.ToLower();
                string[] enumValues = Enum.GetNames(typeof(TreeGridPagingContextRowMode));

                foreach (string value in enumValues)
                {

                    if (contextRowMode == value.ToLower())
                    {
                        this.ContextRowMode = (TreeGridPagingContextRowMode)Enum.Parse(typeof(TreeGridPagingContextRowMode), value);
                        break;
                    }
                }
            }

            TreeGridModel treeGrid = (TreeGridModel)grid;

            // This is kept so the response step can check columns for date types. It stays null if
            // TransformDataSource has not run.
            _grid = treeGrid;

            // The whole expanded hierarchy is flattened and paged here only for remote paging
            // across all levels. Every other combination is delegated to the base paging.
            if (forceRemote && this.Mode == TreeGridPagingMode.AllLevels)
            {
                this._childDataKey = treeGrid.ChildDataKey;

                ///the listExpansionState is computed in the same method as the other view settings get computed -
                ///ProcessDataSource. Just need to pass the root data to get the processed with the respective states.
                IQueryable enumerableData = (IQueryable)grid.DataSource;
                Dictionary<object, bool> expansionStates = treeGrid.ListExpansionStates;
                // Expansion states already on the grid take priority. The query string is read
                // only when none are present.
                if (expansionStates == null || expansionStates.Count() == 0)
                {
                    expansionStates = treeGrid.GetExpansionStatesFromQueryString(queryString, treeGrid.ListExpansionStatesKey);
                }
                // This computes FlatVisibleData from the root data, so collapsed children are
                // excluded from paging.
                treeGrid.ProcessDataSource(enumerableData, expansionStates);

                treeGrid.DataSourceSettings.InitialFlatDataView = true;

                //Get the visible data indexes
                IQueryable hierarchicalQueryable = System.Linq.Queryable.AsQueryable(treeGrid.FlatVisibleData);

                int pageIndex = 0;
                // The page size falls back to 25 when none is configured and the request gives
                // none.
                int pageSize = PageSize ?? 25;

                if (queryString[PageIndexUrlKey] != null &&
                    queryString[PageSizeUrlKey] != null)
                {
                    // Both values must parse as integers, or Int32.Parse throws. They are read
                    // only when both keys are present.
                    pageIndex = Int32.Parse(queryString[PageIndexUrlKey]);
                    pageSize = Int32.Parse(queryString[PageSizeUrlKey]);
                }

                // For example, page 2 with size 25 skips 50 flat rows and takes rows 50–74,
                // counting child rows at every level.
                queryable = hierarchicalQueryable.Skip(pageIndex * pageSize).Take(pageSize);

                // The total is counted over the full flat visible list, not the page, so the
                // client sees the count across all levels.
                TotalRecordsCount = hierarchicalQueryable.Count();

                if (ContextRowMode != TreeGridPagingContextRowMode.None && ContextRowMode != null)
                {
                    object lastRecord = null;
                    // Only the first record of the current page is used as the context anchor,
                    // despite the variable's name. An empty page leaves it null, and GetAncestors
                    // then returns an empty list.
                    foreach (object record in queryable)
                    {
                        lastRecord = record;
                        break;
                    }
                    _ancestors = GetAncestors(lastRecord, treeGrid);
                }
            }
            else
            {
                base.TransformDataSource(queryString, grid, out queryable);
            }
        }

        /// <summary>
        /// Handles a response from a controller action by ensuring response of the correct type and applying any metadata.
        /// </summary>
        /// <param name="result">The existing response.</param>
        public override void HandleResponse(LargeJsonResult result)
        {
            // The as-cast yields null when Data is not a WrappedGridResponse.
            WrappedGridResponse response = result.Data as WrappedGridResponse;
            if (response == null)
            {
                base.HandleResponse(response);
                return;
            }
            InferInitialFlatDataView(response);
            base.HandleResponse(response);
        }

        public override void HandleResponse(WrappedGridResponse response)
        {
            InferInitialFlatDataView(response);
            base.HandleResponse(response);
        }

        private void InferInitialFlatDataView(WrappedGridResponse response)
        {
            //offset data in case we have date type columns
            IEnumerable<object> offsetData = null;
            bool processOffsetData = false;
            if (_grid != null)
            {
                foreach (var column in _grid.Columns)
                {
                    if (column.DataType == "date")
                    {
                        processOffsetData = true;
                        break;
                    }
                }
            }

            // Both initialFlatDataView and the ancestor rows are added only when paging is remote
            // and across all levels.
            if (Type == OpType.Remote && Mode == TreeGridPagingMode.AllLevels)
            {
                response.AddMetadata("initialFlatDataView", true);
                if (_ancestors != null)
                {
                    if (ContextRowMode == TreeGridPagingContextRowMode.Parent)
                    {
                        // In Parent mode only the last two entries are kept: the immediate parent
                        // and the first record of the page. With fewer than two, Math.Max keeps
                        // all of them.
                        offsetData = _ancestors.Skip(Math.Max(0, _ancestors.Count() - 2));
                    }
                    else
                    {
                        offsetData = _ancestors;
                    }

                    List<Dictionary<string, object>> ancestorData = new List<Dictionary<string, object>>();

                    IEnumerable<PropertyInfo> properties = null;

                    foreach (object record in offsetData)
                    {
                        if (properties == null)
                        {
                            // Properties are read from the first ancestor's type and reused for
                            // every later one, so all ancestors are assumed to share that type.
                            properties = record.GetType().GetProperties();
                        }
                        Dictionary<string, object> recordDict = new Dictionary<string, object>();

                        foreach (PropertyInfo property in properties)
                        {
                            // The child collection property is left out so ancestor rows are sent
                            // without their nested children.
                            if (property.Name != _childDataKey)
                            {
                                recordDict.Add(property.Name, property.GetValue(record, null));
                            }
                        }
                        ancestorData.Add(recordDict);
                    }

                    response.AddMetadata("ancestors", ancestorData);
                    // Date offsets are computed over the same ancestor records that were
                    // serialized. This is done only when some column has the "date" type.
                    if (processOffsetData)
                    { 
                        //process any date-time objects for timezoneoffsets
                        response.ProcessOffsets(offsetData.ToList(), "timezoneOffsets");
                    }
                }
            }

        }
    }

    public class TreeGridColumnMoving : GridColumnMoving
    {
        public TreeGridColumnMoving()
        {
        }
    }
}
