using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using System.Web.Hosting;
using DataColumnType = System.Type;
using Infragistics.Web.Mvc.TreeGrid;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model of the TreeGrid.
    /// </summary>
    [Serializable]
    public class TreeGridModel : GridModel, ITreeGridModel
    {
        #region Fields

        /// <summary>
        /// Keyed by record but never read or written in these files; the metadata actually used
        /// lives in RecordsMetadata.
        /// </summary>
        internal Dictionary<object, Dictionary<string, object>> MatadataInformation { get; set; }
        private Dictionary<object, Dictionary<string, object>> _recordsMetadata = new Dictionary<object, Dictionary<string, object>>();
        /// <summary>
        /// Metadata keyed by the data record object itself, so lookups depend on the record type's
        /// Equals and GetHashCode. A record processed twice shares a single entry.
        /// </summary>
        public Dictionary<object, Dictionary<string, object>> RecordsMetadata
        {
            get
            {
                return _recordsMetadata;
            }
        }
        /// <summary>
        /// Set only by TransformDatasource; PreProcessResponse reads it to flag the response.
        /// </summary>
        private bool _flatToHierarchicalDataTransformed = false;

        private IList _flatData;

        /// <summary>
        /// Gets the flat data.
        /// </summary>
        /// <value>
        /// The flat data.
        /// </value>
        public IList FlatData
        {
            get { return this._flatData; }
        }

        private IList _flatVisibleData;

        /// <summary>
        /// Gets the flat visible data which includes only recors with direct ancestor expanded.
        /// </summary>
        /// <value>
        /// The flat visible data.
        /// </value>
        public IList FlatVisibleData
        {
            get { return this._flatVisibleData; }
        }

        /// <summary>
        /// When false, TransformDatasource skips the flat-to-hierarchy conversion, and data-level
        /// metadata is created only if ForeignKey is empty.
        /// </summary>
        public bool flatToHierarchicalData = true;

        #endregion

        #region Standard Keys
        /// <summary>
        /// The list expansion states key.
        /// </summary>
        public const String LIST_EXPANSION_STATES_KEY = "listExpansionStates";

        /// <summary>
        /// The default expansion state.
        /// </summary>
        public const bool DEFAULT_EXPANSION_STATE = true;

        /// <summary>
        /// The generate flat data.
        /// </summary>
        public const bool GENERATE_FLAT_DATA = true;
        #endregion Standard Keys

        #region Common Keys
        /// <summary>
        /// The child data URL key.
        /// </summary>
        public const String CHILD_DATA_URL_KEY = "childDataKey";
        #endregion Common Keys

        #region reserved property keys

        /// <summary>
        /// The PROPERT y_ DAT a_ LEVE l_ KEY
        /// </summary>
        public const string PROPERTY_DATA_LEVEL_KEY = "__ig_options.dataLevel";

        /// <summary>
        /// The PROPERT y_ EXPANDE d_ KEY
        /// </summary>
        public const string PROPERTY_EXPANDED_KEY = "__ig_options.expanded";

        /// <summary>
        /// The property inital expand depth key
        /// </summary>
        public const string PROPERTY_INITIAL_EXPAND_DEPTH_KEY = "initialExpandDepth";

        /// <summary>
        /// The property path key
        /// </summary>
        public const string PROPERTY_PATH_KEY = "path";

        /// <summary>
        /// The property enable load on demand key.
        /// </summary>
        public const string PROPERTY_ENABLEREMOTELOADONDEMAND_KEY = "loadOnDemand";

        /// <summary>
        /// The PROPERT y_ FOREIGN_ KEY
        /// </summary>
        public const string PROPERTY_FOREIGN_KEY = "fk";

        /// <summary>
        /// The PROPERT y_ FOREIGN_ ROO t_ VALUE_ KEY
        /// </summary>
        public const string PROPERTY_FOREIGN_ROOT_VALUE_KEY = "fkRootValue";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridModel" /> class.
        /// </summary>
        public TreeGridModel()
        {

            // The constructor assigns the expansion-states key, so ListExpansionStatesKey starts
            // out non-empty.
            this.MatadataInformation = new Dictionary<object, Dictionary<string, object>>();
            this.ListExpansionStatesKey = LIST_EXPANSION_STATES_KEY;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the key for obtaining child data rows.
        /// </summary>
        /// 
        /// <value>
        /// The key for obtaining child data rows. 
        /// </value>
        public String ChildDataKey
        {
            get
            {
                return this.GetString(CHILD_DATA_URL_KEY);
            }

            set
            {
                this.SetString(CHILD_DATA_URL_KEY, value);
            }
        }

        /// <summary>
        /// Gets or sets the language settings for the TreeGrid.
        /// </summary>
        /// <value>
        /// The language settings for TreeGrid. 
        /// </value>
        public TreeGridLocale Locale
        {
            get
            {
                return this.GetValue<TreeGridLocale>("locale");
            }

            set
            {
                this.SetValue<TreeGridLocale>("locale", value);
            }
        }

        /// <summary>
        /// Gets or sets an indentation for every data level.
        /// </summary>
        public String Indentation
        {
            get
            {
                return this.GetString("indentation");
            }

            set
            {
                this.SetString("indentation", value);
            }
        }

        /// <summary>
        /// Gets or sets the indentation level of the root element in the tree.
        /// </summary>
        public Nullable<Int32> InitialIndentationLevel
        {
            get
            {
                return this.GetInt("initialIndentationLevel");
            }

            set
            {
                this.SetInt("initialIndentationLevel", value);
            }
        }

        /// <summary>
        /// Gets or sets if an expansion indicator is visibile.
        /// </summary>
        public Nullable<bool> ShowExpansionIndicator
        {
            get
            {
                return this.GetBool("showExpansionIndicator");
            }
            set
            {
                this.SetBool("showExpansionIndicator", value);
            }
        }
        /// <summary>
        /// Gets or sets the primary key value of the root element.
        /// </summary>
        /// <remarks>
        /// This property can be used if ForeignKey is set. It is then used to "anchor" the root element. Default value is null, 
        /// which means that all the root elements (the elements from datasource that do not have a parent - by ForeignKey settings) 
        /// will be rendered as root TreeGrid elements.</remarks>
        public Object ForeignKeyRootValue
        {
            get
            {
                return this.GetValue<Object>("foreignKeyRootValue");
            }

            set
            {
                this.SetValue<Object>("foreignKeyRootValue", value);
            }
        }
        /// <summary>
        /// If the datasource is flat table containing parent row's priamry key value under a field given by this property, then we 
        /// can automatically trasnform it into hierarchical structure that can be databound with TreeGrid itself.
        /// </summary>
        /// <remarks>This property needs to be set for TreeGrid in order to be able to do an automatic flat to hierarchical 
        /// datasource transformation.</remarks>
        public String ForeignKey
        {
            get
            {
                return this.GetString("foreignKey");
            }

            set
            {
                this.SetString("foreignKey", value);
            }
        }

        /// <summary>
        /// Gets or Sets whether to use the default expandable column on the left, or the first rendered column in the collection.
        /// </summary>
        public Nullable<bool> RenderExpansionIndicatorColumn
        {
            get
            {
                return this.GetBool("renderExpansionIndicatorColumn");
            }

            set
            {
                this.SetBool("renderExpansionIndicatorColumn", value);
            }
        }
        /// <summary>
        /// Gets or sets the renderFirstDataCellFunction.
        /// </summary>
        /// <value>The name of render function for a FirstDataCell of the grid.</value>
        public String RenderFirstDataCellFunction
        {
            get
            {
                return this.GetString("renderFirstDataCellFunction");
            }

            set
            {
                this.SetString("renderFirstDataCellFunction", value);
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text of the expand indicator (TreeGrid.ExpandTooltipText).
        /// </summary>
        public string ExpandTooltipText
        {
            get { return this.GetString("expandTooltipText"); }
            set { this.SetString("expandTooltipText", value); }
        }

        /// <summary>
        /// Gets or sets the tooltip text of the collapse indicator (TreeGrid.CollapseTooltipText).
        /// </summary>
        public string CollapseTooltipText
        {
            get { return this.GetString("collapseTooltipText"); }
            set { this.SetString("collapseTooltipText", value); }
        }
        /// <summary>
        /// Gets or sets the render expansion cell function.
        /// </summary>
        /// <value>
        /// The render expansion cell function.
        /// </value>
        public String RenderExpansionCellFunction
        {
            get
            {
                return this.GetString("renderExpansionCellFunction");
            }

            set
            {
                this.SetString("renderExpansionCellFunction", value);
            }
        }

        /// <summary>
        /// Gets or sets whether the remote load on demand is enabled.
        /// </summary>
        /// <value>
        /// Whether the remote load on demand is enabled.
        /// </value>
        public Nullable<bool> EnableRemoteLoadOnDemand
        {
            get
            {
                return this.GetBool("enableRemoteLoadOnDemand");
            }

            set
            {
                this.SetBool("enableRemoteLoadOnDemand", value);
            }
        }

        /// <summary>
        /// Gets or sets the data source settings.
        /// </summary>
        /// <value>
        /// The data source settings.
        /// </value>
        public TreeGridDataSourceSettings DataSourceSettings
        {
            get
            {
                return this.GetModel<TreeGridDataSourceSettings>("dataSourceSettings");
            }

            set
            {
                this.SetModel<TreeGridDataSourceSettings>("dataSourceSettings", value);
            }
        }

        /// <summary>
        /// Gets or sets the list expansion states key.
        /// </summary>
        /// <value>
        /// The list expansion states key.
        /// </value>
        public String ListExpansionStatesKey
        {
            get
            {
                return this.GetString("listExpansionStatesKey");
            }

            set
            {
                this.SetString("listExpansionStatesKey", value);
            }
        }

        /// <summary>
        /// Gets or sets the list expansion states.
        /// </summary>
        /// <value>
        /// The list expansion states.
        /// </value>
        public Dictionary<Object, bool> ListExpansionStates { get; set; }

        /// <summary>
        /// Path to the data item that triggered remote load on demand event
        /// Used inside the data processing logic of TreeGridModel and never populated on the client side.
        /// </summary>
        /// <value>
        /// The load on demand path.
        /// </value>
        internal string LoadOnDemandPath { get; set; }



        #endregion Properties

        /// <summary>
        /// Sets the expansion state.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetExpansionState(Dictionary<string, object> record, bool state)
        {
            // Without a configured expanded-property name there is no key to store the state
            // under, so the record is left unchanged.
            string expansionDP = null;
            if (this.DataSourceSettings != null)
            {
                expansionDP = this.DataSourceSettings.PropertyExpanded;
            }

            if (String.IsNullOrEmpty(expansionDP))
            {
                return;
            }

            // Dictionary.Add throws if the record already holds this key, so call this at most
            // once per record.
            record.Add(expansionDP, state);
        }

        /// <summary>
        /// Gets the expansion states from query string.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        /// <param name="expansionUrlKey">The expansion URL key.</param>
        /// <returns></returns>
        public Dictionary<Object, bool> GetExpansionStatesFromQueryString(NameValueCollection queryString, String expansionUrlKey)
        {
            // Keys are the parsed ids. Query-string parameters that repeat an id keep the first
            // value seen.
            var expansionStates = new Dictionary<object, bool>();

            string id;
            bool expandChildren;
            object key;

            // The primary key's column type is looked up once, on the first id, and reused for the
            // rest.
            DataColumnType type = null;

            foreach (String queryStringKey in queryString.Keys)
            {
                id = null;
                if (!String.IsNullOrEmpty(queryStringKey))
                {
                    //Expansion states are passed as query string params 
                    //with any of the following formats: expansionURLState(1) or expansionURLState[1]
                    if (queryStringKey.StartsWith(expansionUrlKey + "("))
                    {
                        // For "key(12)" this gives "12". Every bracket is stripped, not only the
                        // outer pair.
                        id = (queryStringKey.Substring(queryStringKey.IndexOf("("))).Replace(@"(", "").Replace(@")", "");
                    }
                    else if (queryStringKey.StartsWith(expansionUrlKey + "["))
                    {
                        id = (queryStringKey.Substring(queryStringKey.IndexOf("["))).Replace(@"[", "").Replace(@"]", "");
                    }
                    if (!String.IsNullOrEmpty(id))
                    {
                        //Let's check whether expanded is false or true in the url state string.
                        var curKey = queryString[queryStringKey].ToLower();
                        expandChildren = true;
                        // Only "false", an empty value or "0" (any case) collapse; any other
                        // value, such as "no", counts as expanded.
                        if ((curKey == "false" || curKey == "" || curKey == "0"))
                        {
                            expandChildren = false;
                        }
                        // The id stays a string when the data source is not IQueryable or no
                        // column type is found.
                        key = id;
                        if (type == null && this.DataSource is IQueryable)
                        {
                            type = DataUtils.GetColumnType((IQueryable)this.DataSource, PrimaryKey);
                        }
                        if (type != null)
                        {
                            // An id that cannot be converted to the key type is skipped rather
                            // than failing the whole request. Only FormatException is caught, so
                            // an overflowing number still throws.
                            try
                            {
                                key = Convert.ChangeType(id, type);
                            }
                            catch (System.FormatException)
                            {
                                key = null;
                            }
                            if (key == null)
                            {
                                continue;
                            }
                        }
                        if (!expansionStates.ContainsKey(key))
                        {
                            expansionStates.Add(key, expandChildren);
                        }
                    }
                }
            }
            return expansionStates;
        }

        /// <summary>
        /// Gets the json result for the TreeGrid.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public JsonResult GetData(String path)
        {
            // With no path this is a normal full-data request.
            if (String.IsNullOrEmpty(path))
            {
                return this.GetData();
            }
            // Load-on-demand mode and its path are switched on only for this DataBind and then
            // restored, so the model's own settings are unchanged afterwards. If DataBind throws,
            // they are not restored.
            bool? storedLOD = this.EnableRemoteLoadOnDemand;
            string storedPath = this.LoadOnDemandPath;
            this.EnableRemoteLoadOnDemand = true;
            this.LoadOnDemandPath = path;
            this.DataBind();

            LargeJsonResult json = this.DataView;

            this.EnableRemoteLoadOnDemand = storedLOD;
            this.LoadOnDemandPath = storedPath;
            return json;
        }
        /// <summary>
        /// Pre transform datasource
        /// </summary>
        /// <param name="queryString">Query String</param>
        /// <param name="queryable">Queryable</param>
        internal override void TransformDatasource(NameValueCollection queryString, IQueryable queryable)
        {
            // This runs before the base transformation, so filtering, sorting and paging in the
            // base class see the nested data rather than the flat rows.
            if (this.flatToHierarchicalData && !String.IsNullOrEmpty(this.ForeignKey) && this.DataSource != null && this.DataSource is IQueryable)
            {
                IList transformed = this.TransformFlatToHierarchicalData((IQueryable)this.DataSource, parentRow: null, dataLevel: 0);
                if (transformed != null)
                {
                    this.DataSource = transformed.AsQueryable();
                    this._flatToHierarchicalDataTransformed = true;
                }
            }
            base.TransformDatasource(queryString, queryable);
        }

        internal override void PreProcessResponse(LargeJsonResult result)
        {
            var jsonRes = result.Data as WrappedGridResponse;
            // jsonRes is null if the result data is not a WrappedGridResponse, and then
            // AddMetadata throws.
            if (this._flatToHierarchicalDataTransformed == true)
            {
                jsonRes.AddMetadata("flatToHierarchicalDataTransformed", true);
            }
        }

        /// <summary>
        /// Transforms the flat data into hierarchical structure.
        /// </summary>
        /// <param name="queryable">The data source.</param>
        /// <param name="parentRow">The parent row.</param>
        public IList TransformFlatToHierarchicalData(IQueryable queryable, object parentRow = null, int dataLevel = 0, GridColumn fkCol = null)
        {
            // Builds the tree recursively. Each call filters the whole queryable for rows whose
            // foreign key equals the parent's primary key, so a query runs per row.
            var childDataKey = this.ChildDataKey;
            var fk = this.ForeignKey;
            var fkRootVal = this.ForeignKeyRootValue;
            PropertyInfo childPropInfo = null;
            // The foreign-key column is resolved once at the root and passed down to the recursive
            // calls. It returns null if no data column has that key.
            if (fkCol == null)
            {
                fkCol = this.GetDataColumns().Where(c => { return c.Key == fk; }).SingleOrDefault();
            }
            if (fkCol == null)
            {
                return null;
            }
            Object parentRowId;
            // For root rows, ForeignKeyRootValue is the parent id. A null root value leaves Expr
            // null, so the filter matches rows whose foreign key equals null.
            if (parentRow == null)
            {
                parentRowId = fkRootVal;
            }
            else
            {
                parentRowId = parentRow.GetType().GetProperty(this.PrimaryKey).GetValue(parentRow, null);
            }
            if (parentRowId != null)
            {
                // The filter expression takes a string, so the id is compared in its ToString
                // form. For example, an int key 7 becomes "7".
                parentRowId = parentRowId.ToString();
            }
            FilterExpression f = new FilterExpression();
            f.Column = fkCol;
            f.Key = fkCol.Key;
            f.Logic = "AND";
            f.Condition = "equals";
            f.Expr = parentRowId as String;
            var filterExpressions = new List<FilterExpression>() { f };
            var f1 = new GridFiltering();
            // A new GridFiltering is created only to get its default case-sensitivity setting.
            var data = queryable.Where(filterExpressions.BuildPredicate(f1.CaseSensitive));
            var type = queryable.ElementType;

            var listType = typeof(List<>).MakeGenericType(type);
            IList newList = (IList)Activator.CreateInstance(listType);

            foreach (Object row in data)
            {
                ////Hierarchical transformation
                newList.Add(row);
                // The child property is looked up once, from the first row's runtime type, so
                // every row must share that type.
                if (childPropInfo == null)
                {
                    childPropInfo = row.GetType().GetProperty(childDataKey);
                }
                // Recursion ends only when no rows point to the current row. Cyclic foreign keys
                // would recurse without end.
                var childData = this.TransformFlatToHierarchicalData(queryable, row, dataLevel + 1, fkCol);

                // Rows with no children keep their original child property value instead of
                // getting an empty list.
                if (childData != null && childData.Count > 0)
                {
                    // Throws NullReferenceException if the row type has no property named
                    // ChildDataKey.
                    childPropInfo.SetValue(row, childData, null);
                }
            }
            return newList;
        }

        /// <summary>
        /// Processes the data source with expansion states.
        /// This method is useful if you want to create a DataBinding dynamically and populate it with proper metadata that TreeGrid uses to generate its UI.
        /// Expansion states are the child expansion states (all records in the datasource that have child records need to have). Such states are of the form of Dictionary of key, value pairs in the format: foreign key, boolean.
        /// When this method is called in combination with setting the grid's ID and binding it it will setup the data/metadata for TreeGrid
        /// </summary>
        /// <remarks>Use this method if you are dynamically creating a TreeGrid in a Controller and are not using query string processing logic supplied with the Widget. 
        /// Example: @code
        /// TreeGridModel widget = new TreeGridModel();
        /// widget.DataSource = dataSource;
        /// widget.ProcessDataSource(queryable, expansionStates);
        /// @endcode</remarks>
        /// <param name="listExpansionStates">The expansion states.</param>
        public void ProcessDataSource(IQueryable queryable, Dictionary<Object, bool> listExpansionStates = null)
        {
            this.ProcessDataSourceRecursively(queryable, listExpansionStates);
        }
        /// <summary>
        /// Recursive function of data source front end processing logic.
        /// </summary>
        /// <param name="queryable">Some queryable - it represents a singular child queryable level.</param>
        /// <param name="listExpansionStates">The list expansion states.</param>
        /// <param name="parentVisible">if set to <c>true</c> [parent visible].</param>
        /// <param name="dataLevel">The data level.</param>
        /// <returns></returns>
        public IList ProcessDataSourceRecursively(IQueryable queryable, Dictionary<Object, bool> listExpansionStates = null, bool parentVisible = true, int? dataLevel = null)
        {
            // Walks the nested data and records, per record, the data level, the expanded state
            // and whether it has children. It also fills FlatData and FlatVisibleData in
            // depth-first order.
            if (queryable == null)
            {
                return null;
            }
            string dLvlKey = null;
            string expKey = null;
            string childDataKey = this.ChildDataKey;
            var initialExpandDepth = this.InitialExpandDepth;
            bool createsMetadata;
            PropertyInfo expPropInfo = null;
            PropertyInfo priKeyPropInfo = null;

            if (dataLevel == null)
            {
                dataLevel = 0;
            }
            // RecordsMetadata entries persist across calls, so a repeat call updates the existing
            // dictionaries instead of starting over.
            if (_recordsMetadata == null)
            {
                _recordsMetadata = new Dictionary<object, Dictionary<string, object>>();
            }
            if (this.DataSourceSettings != null)
            {
                dLvlKey = this.DataSourceSettings.PropertyDataLevel;
                expKey = this.DataSourceSettings.PropertyExpanded;
            }
            // Without an expanded property name, supplied expansion states are ignored. The
            // expanded flag is also never stored, because AddMetadataForRecord ignores an empty
            // key.
            if (String.IsNullOrEmpty(expKey))
            {
                listExpansionStates = null;
                expKey = null;
            }

            // Data level metadata needs a configured key. When a ForeignKey is set, it also needs
            // the flat-to-hierarchy conversion enabled.
            createsMetadata = !(String.IsNullOrEmpty(dLvlKey)) && (String.IsNullOrEmpty(this.ForeignKey) || flatToHierarchicalData);

            var type = queryable.ElementType;
            var listType = typeof(List<>).MakeGenericType(type);
            IList newList = (IList)Activator.CreateInstance(listType);
            //populates the list for all the elements in the queriable
            if (dataLevel == 0 || _flatData == null)
            {
                this._flatData = (IList)Activator.CreateInstance(listType);
                this._flatVisibleData = (IList)Activator.CreateInstance(listType);
            }
            foreach(object row in queryable)
            {
                //find child data key - navigation property in the data source to the child data - like Titles field in Publishers datasource
                if (expPropInfo == null)
                {
                    // SingleOrDefault throws if the type exposes more than one property with this
                    // name, such as a hidden member.
                    expPropInfo = row.GetType().GetProperties().Where(prop => prop.Name == childDataKey).SingleOrDefault();
                }
                //find the child data
                object childObj = null;
                IQueryable childQueryable = null;
                if (expPropInfo != null)
                {
                    childObj = expPropInfo.GetValue(row, null);
                }
                if (childObj != null && childObj is IEnumerable)
                {
                    childQueryable = ((IEnumerable)childObj).AsQueryable();
                }
                newList.Add(row);
                // As with the child property, the primary-key property is taken from the first
                // row's type and reused.
                if (priKeyPropInfo == null && !String.IsNullOrEmpty(this.PrimaryKey))
                {
                    priKeyPropInfo = row.GetType().GetProperties().Where(prop => prop.Name == this.PrimaryKey).SingleOrDefault();

                }
                //Flat data transformation
                //find if a state for this row's foreign key was provided
                bool stateProvided = false;
                object foreignKey = null;
                bool state = DEFAULT_EXPANSION_STATE;

                // A supplied state applies only to rows that have a child collection. Otherwise
                // the default or the depth rule decides.
                if (childQueryable != null && listExpansionStates != null && priKeyPropInfo != null)
                {
                    foreignKey = priKeyPropInfo.GetValue(row, null);
                    if (listExpansionStates.ContainsKey(foreignKey))
                    {
                        state = listExpansionStates[foreignKey];
                        stateProvided = true;
                    }
                }
                // An explicit state wins over the depth rule. InitialExpandDepth -1 or null keeps
                // the default of expanded. For example, with depth 1 only level-0 rows are
                // expanded.
                if (!stateProvided && initialExpandDepth != null && initialExpandDepth != -1)
                {
                    state = dataLevel < initialExpandDepth;
                }

                Dictionary<string, object> metadataForRecord = GetMetadataForRecord(row);

                if (createsMetadata == true)
                {
                    AddMetadataForRecord(row, dLvlKey, dataLevel, metadataForRecord);
                }

                this._flatData.Add(row);
                // A row is visible only when every ancestor is expanded, because children get
                // state && parentVisible.
                if (parentVisible)
                {
                    this._flatVisibleData.Add(row);
                }
                bool hasChildren = false;
                if (childQueryable != null)
                {
                    // The recursion always runs, even for collapsed rows, so that descendants get
                    // metadata and appear in FlatData.
                    var hierarchicalDataLength = this.ProcessDataSourceRecursively(childQueryable, listExpansionStates, state && parentVisible, dataLevel.HasValue?dataLevel + 1:null).Count;
                    // With load on demand, an empty child collection still counts as expandable.
                    // It is then forced to collapsed, since there is nothing to show yet.
                    if (hierarchicalDataLength > 0 || this.EnableRemoteLoadOnDemand == true)
                    {
                        hasChildren = true;
                        if (hierarchicalDataLength == 0)
                        {
                            state = false;
                        }
                        AddMetadataForRecord(row, expKey, state, metadataForRecord);
                    }
                }
                // The childDataKey metadata entry holds a has-children flag. ProcessChildData uses
                // the presence of that entry to avoid overwriting the real child value.
                AddMetadataForRecord(row, childDataKey, hasChildren, metadataForRecord);
            }
            return newList;
        }

        /// <summary>
        /// Follows a "/"-separated primary-key path, one segment per level, and returns the child
        /// collection of the last matched row. For example, "3/17" returns the children of row 17
        /// under row 3.
        /// </summary>
        public IQueryable GetChildData(IQueryable queryable, string path, int dataLevel = 0)
        {
            if (queryable == null || String.IsNullOrEmpty(this.ChildDataKey) || String.IsNullOrEmpty(path) || String.IsNullOrEmpty(this.PrimaryKey))
            {
                return queryable;
            }
            string[] splittedPath = path.Split('/');
            int pathLength = splittedPath.Count();
            // A path shorter than the current level, or an empty segment such as in "3//17",
            // leaves the queryable unfiltered.
            if (dataLevel >= pathLength)
            {
                return queryable;
            }
            if(String.IsNullOrEmpty(splittedPath[dataLevel]))
            {
                return queryable;
            }
            object keyValue = splittedPath[dataLevel];
            DataColumnType keyType = DataUtils.GetColumnType(queryable, this.PrimaryKey);
            if (keyType != null)
            {
                // Nullable key columns are converted to their underlying type, because
                // Convert.ChangeType cannot target Nullable<T>.
                keyType = Nullable.GetUnderlyingType(keyType) ?? keyType;
                if (keyType == typeof(string))
                {
                    string segment = splittedPath[dataLevel];
                    // String keys may arrive quoted, as in "\"abc\""; the quotes are stripped.
                    // Unquoted segments are used as they are.
                    if (segment.Length >= 2 && segment.StartsWith("\"") && segment.EndsWith("\""))
                    {
                        keyValue = segment.Substring(1, segment.Length - 2);
                    }
                }
                else
                {
                    // A segment that cannot be converted throws here. Nothing catches it on this
                    // path.
                    keyValue = Convert.ChangeType(splittedPath[dataLevel], keyType);
                }
            }
            // This uses a string predicate with a @0 placeholder, in the Dynamic LINQ style, so
            // PrimaryKey must be a valid member name of the element type.
            queryable = queryable.Where(this.PrimaryKey + " == @0", keyValue);
            // When nothing matches, the empty filtered queryable is returned, not the children.
            if (queryable.Count() == 0)
            {
                return queryable;
            }
            IQueryable childQueryable = null;

            //the matched id is the last, we should return children of this id
            foreach (var row in queryable)
            {
                PropertyInfo childPropInfo = row.GetType().GetProperties().Where(prop => prop.Name == this.ChildDataKey).SingleOrDefault();

                object childData = null;
                if (childPropInfo != null)
                {
                    childData = childPropInfo.GetValue(row, null);
                }
                if (childData == null || !(childData is IEnumerable))
                {
                    break;
                }
                childQueryable = ((IEnumerable)childData).AsQueryable();
                break;
            }
            if (dataLevel == pathLength - 1)
            {
               return childQueryable;
            }
            
            // If an intermediate level has no children, the null is passed down and returned
            // unchanged by the null guard.
            return this.GetChildData(childQueryable, path, dataLevel + 1);
        }

        private int GetDataLevelFromPath(string path)
        {
            if(String.IsNullOrEmpty(path))
            {
                return 0;
            }
            // The number of segments equals the depth of the returned children. For example,
            // "3/17" gives level 2.
            return path.Split('/').Count();
        }

        /// <summary>
        /// Process the query result from a strongly typed DB context (LINQ-to-SQL or EF) into a LargeJsonResult from which we then can create a valid Json response.
        /// </summary>
        /// <param name="queryable"></param>
        /// <returns></returns>
        protected override LargeJsonResult ProcessDataToJsonResult(IQueryable queryable)
        {   
            int initialDataLevel = 0;
            // In load-on-demand mode only the requested subtree is serialized, starting at the
            // level the path implies.
            if (this.EnableRemoteLoadOnDemand == true && !String.IsNullOrEmpty(this.LoadOnDemandPath))
            {
                queryable = GetChildData(queryable, this.LoadOnDemandPath);
                initialDataLevel = GetDataLevelFromPath(this.LoadOnDemandPath);
            }
            var myList = this.ProcessDataToJsonResultRecursively(queryable, dataLevel:initialDataLevel);
            var json = new LargeJsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                Data = myList
            };
            return json;
        }

        private void ProcessChildData(IDictionary<string, object> dictRecord, object childData, bool exp, IDictionary<string, object> metadataRecord, int dataLevel)
        {
            if (childData == null)
            {
                return;
            }
            string childDataKey = this.ChildDataKey;
            // With InitialFlatDataView set, nested child data is not serialized recursively. It is
            // copied as it is, unless metadata already holds the flag.
            bool initialFlatDataView = this.DataSourceSettings != null && this.DataSourceSettings.InitialFlatDataView == true;

            if (!initialFlatDataView && childData is IEnumerable)
            {
                // Collapsed rows send an empty child list under load on demand, so the client
                // fetches them later via GetData(path).
                if (this.EnableRemoteLoadOnDemand == true && !exp)
                {
                    this.AddOrUpdateDictRecord(dictRecord, childDataKey, new List<Object>());
                    return;
                }
                this.AddOrUpdateDictRecord(
                    dictRecord,
                    childDataKey,
                    ProcessDataToJsonResultRecursively(
                        ((IEnumerable)childData).AsQueryable(), dataLevel+1));
                return;
            }
            else if (metadataRecord == null || !metadataRecord.ContainsKey(childDataKey))
            {
                this.AddOrUpdateDictRecord(dictRecord, childDataKey, childData);
            }
        }
        private void AddOrUpdateDictRecord(IDictionary<string, object> dict, string key, object val)
        {
            if (dict.ContainsKey(key))
            {
                dict[key] = val;
                return;
            }
            dict.Add(key, val);
        }
        /// <summary>
        /// Recursive function that handles the overhead of converting hierarchical structure into a flat structure (list of dictionaries)
        /// from a LINQ query - with the use of default API's (reflection and Enumerable extension methods).
        /// this method will retrieve all hierarchical data in one pass and will recursively parse all of its child datasources as well, transforming the data.
        /// </summary>
        /// <param name="queryable">The LINQ query that connects to db and returns a set of data.</param>
        /// <param name="dataLevel">The data level.</param>
        /// <returns></returns>
        private List<Object> ProcessDataToJsonResultRecursively(IQueryable queryable, int dataLevel = 0)
        {
            if (queryable == null)
            {
                return null;
            }
            var newList = new List<object>();
            var matchedMetadata = this._recordsMetadata;
            IEnumerable<PropertyInfo> properties = null;
            string expandedDP = this.DataSourceSettings != null ? this.DataSourceSettings.PropertyExpanded : null;
            // Records without metadata fall back to the depth rule. For example,
            // InitialExpandDepth 2 expands levels 0 and 1.
            var initialExpandDepth = this.InitialExpandDepth;
            if (String.IsNullOrEmpty(expandedDP))
            {
                expandedDP = null;
            }
            foreach (object row in queryable)
            {
                Dictionary<string, object> dictRecord;
                bool isRow = false;
                if (row is Dictionary<String, object>)
                {
                    isRow = true;
                    dictRecord = (Dictionary<String, object>)row;
                }
                else
                {
                    if (properties == null)
                    {
                        // The property list comes from the first row's type and is reused for all
                        // non-dictionary rows at this level.
                        properties = row.GetType().GetProperties();
                    }
                    dictRecord = new Dictionary<string, object>();
                }
                Dictionary<string, object> metadataRecord = null;
                //Attaching the extra metadata information about the row
                if (matchedMetadata.ContainsKey(row))
                {
                    metadataRecord = matchedMetadata[row];
                }
                //Sets expanded row state
                bool exp = false;
                if (metadataRecord != null)
                {
                    if (expandedDP != null && metadataRecord.ContainsKey(expandedDP))
                    {
                        exp = (bool)metadataRecord[expandedDP];
                    }
                }
                else if (initialExpandDepth.HasValue && initialExpandDepth != -1)
                {
                    exp = dataLevel < initialExpandDepth;
                }

                if (isRow)
                {
                    if (dictRecord.ContainsKey(this.ChildDataKey))
                    {
                        ProcessChildData(dictRecord, dictRecord[ChildDataKey], exp, metadataRecord, dataLevel);
                    }
                }
                else
                {
                    foreach (PropertyInfo property in properties)
                    {
                        if (property.Name == this.ChildDataKey)
                        {
                            object value = property.GetValue(row, null);
                            ProcessChildData(dictRecord, value, exp, metadataRecord, dataLevel);
                        }
                        else
                        {
                            // Add throws if the child key was already written, but the property
                            // names of one type are unique.
                            dictRecord.Add(property.Name, property.GetValue(row, null));
                        }
                    }
                }
                if (metadataRecord != null)
                {
                    foreach (KeyValuePair<string, object> kvp in metadataRecord)
                    {
                        if (!dictRecord.ContainsKey(kvp.Key))
                        {
                            dictRecord.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
                newList.Add(dictRecord);
            }
            return newList;
        }

        /// <summary>
        /// An empty key is a no-op that still returns the record's metadata, possibly creating an
        /// empty entry for it.
        /// </summary>
        internal Dictionary<string, object> AddMetadataForRecord(object record, string key, object value, Dictionary<string, object> metadataRecord = null)
        {
            if (metadataRecord == null)
            {
                metadataRecord = GetMetadataForRecord(record);
            }
            if (String.IsNullOrEmpty(key))
            {
                return metadataRecord;
            }
            if (metadataRecord.ContainsKey(key))
            {
                metadataRecord[key] = value;
                return metadataRecord;
            }
            metadataRecord.Add(key, value);
            return metadataRecord;
        }
        /// <summary>
        /// Creates and registers an empty entry on first access, so a lookup alone grows
        /// RecordsMetadata.
        /// </summary>
        internal Dictionary<string, object> GetMetadataForRecord(object record)
        {
            if (this._recordsMetadata.ContainsKey(record))
            {
                return this._recordsMetadata[record];
            }
            var newMD = new Dictionary<string, object>();
            this._recordsMetadata.Add(record, newMD);
            return newMD;
        }
    }
}
