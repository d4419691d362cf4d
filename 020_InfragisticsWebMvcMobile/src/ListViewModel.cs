/*
 * Binds a data source to a mobile list-view widget, builds its JSON result, and writes its options
 * out either as a JavaScript options object or as HTML data attributes. Most options live in a
 * string-keyed option store through the Get/Set helpers, and the serializers walk that store. A
 * plain DataBind lets query-string-driven features transform the queryable, fills in missing
 * bindings and child layouts by reflection, then renders either flat rows or a nested tree into
 * DataView. DataBind(path, layout) first filters the source by keys parsed from the path, copies
 * the target child layout's bindings, features and child layout onto this model, and then runs the
 * same pipeline. DataView, ModelType and the getter cache are shared state across these steps, so
 * the serializers should run after binding has filled DataView.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	using System;
    using System.Web.Mvc;
    using System.Linq;
	using System.Collections.Generic;
    using System.Web;
    using System.Linq.Expressions;
	using System.Reflection;
    using System.ComponentModel.DataAnnotations;
	using System.Web.Script.Serialization;
    using IG_System.Collections.Generic;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    using System.Web.UI;
	
	/// <summary>
	/// Each option property reads or writes one client option name in the store, so setting a
	/// property to null and leaving it unset may serialize differently depending on the store
	/// helpers.
	/// </summary>
	[Serializable]
	public class ListViewModel : MobileModelWidgetBase, IListViewModel
	{
		#region Members

        /// <summary>
        /// The constructor sends this key to the client as ResponseDataKey unless the caller
        /// overrides it.
        /// </summary>
        public const string DEFAULT_RESPONSE_KEY = "Records";

        /// <summary>
        /// DataBind copies DataSource here before DataBindInternal lets features replace it, so the
        /// query as first supplied stays reachable after filtering and paging.
        /// </summary>
        private System.Linq.IQueryable _originalDataSource;

        /// <summary>
        /// Compiled getters are cached by type full name plus property name, so each distinct
        /// property is compiled once per model instance.
        /// </summary>
        private Dictionary<string, Func<object, object>> getPropertyValueDictionary = new Dictionary<string, Func<object, object>>();
        /// <summary>
        /// The most recently used getter is kept alongside its key, so repeated reads of the same
        /// property on the same type skip even the dictionary lookup.
        /// </summary>
        private Func<object, object> getPropertyValue;
        private string currentKey = null;
        private string _selector;

		#endregion // Members
		
		#region Constructor

        /// <summary>
        /// The defaults go into the option store, so they are serialized like user-set values,
        /// except autoGenerateLayouts, which both serializers skip and replace with a literal
        /// false.
        /// </summary>
        public ListViewModel()
		{
 			//Initialize JS options with presentation properties. 
			this.AutoGenerateLayouts = true;
            this.ResponseDataKey = DEFAULT_RESPONSE_KEY;
            this.GenerateCompactJSONResponse = false;
            // An empty list is stored so the loops over Features in DataBindInternal and the
            // render methods have a list to walk even when no feature is added.
            this.Features = new List<ListViewFeature>();
            this.EnableUTCDates = true;
		}
		
		#endregion // Constructor

		#region Public Methods

        /// <summary>
        /// Gets or sets the Inset.
        /// </summary>
        /// <value>The Inset.</value>
        public Nullable<bool> Inset
        {
            get { return this.GetBool( "inset" ); }
            set { this.SetBool("inset", value); }
        }

        public Nullable<bool> NumberedList
        {
            get { return this.GetBool("numberedList"); }
            set { this.SetBool("numberedList", value); }
        }

        public string ItemTemplate
        {
            get { return this.GetString("itemTemplate"); }
            set { this.SetString("itemTemplate", value); }
        }

        public string ItemDetailsTemplate
        {
            get { return this.GetString("itemDetailsTemplate"); }
            set { this.SetString("itemDetailsTemplate", value); }
        }

        /// <summary>
        /// This and the next selector are plain auto-properties outside the option store, so
        /// neither serializer emits them.
        /// </summary>
        public string ItemTemplateContainerSelector
        {
                get;
                set;
        }

        public string ItemDetailsTemplateContainerSelector
        {
                get;
                set;
        }

		public object DataSource 
		{
            get { return this.GetValue<object>("dataSource"); }
            set { this.SetValue<object>("dataSource", value); }
		}
        
		internal System.Linq.IQueryable OriginalDataSource
        {
            get { return _originalDataSource; }
            set { _originalDataSource = value; }
        }

        /// <summary>
        /// The element type of the rows is found lazily from the first non-null record by the
        /// reflection walkers; once it is set, later rows are read through this type rather than
        /// their own.
        /// </summary>
        internal Type ModelType { get; set; }

        /// <summary>
        /// Set only by GenerateBindings after it builds bindings; GenerateLayoutBindingsRecursive
        /// and AllChildrenGenerated read it to tell generated bindings from missing ones.
        /// </summary>
        internal bool DidGenerateColumns { get; set; }

        public string DataSourceUrl
        {
            get { return this.GetString("dataSourceUrl"); }
            set { this.SetString("dataSourceUrl", value); }
        }

        /// <summary>
        /// Stored lowercased and parsed back case-insensitively, so JSON round-trips as "json";
        /// with no stored value the getter yields NotSet, and both serializers overwrite the value
        /// with JSON before emitting.
        /// </summary>
        public ClientDataSourceType ClientDataSourceType 
        {
            get
            {
                if (this.GetString("clientDataSourceType") != null)
                {
                    return (ClientDataSourceType)Enum.Parse(typeof(ClientDataSourceType), this.GetString("clientDataSourceType"), true);
                }
                return ClientDataSourceType.NotSet;

            }
            set
            {
                this.SetString("clientDataSourceType", value.ToString().ToLower());
            }
        }

        public string ResponseDataKey
        {
            get { return this.GetString("responseDataKey"); }
            set { this.SetString("responseDataKey", value); }
        }

        public string ResponseDataType
        {
            get { return this.GetString("responseDataType"); }
            set { this.SetString("responseDataType", value); }
        }

        /// <summary>
        /// Same lowercase storage as ClientDataSourceType; with no stored value the getter reports
        /// None.
        /// </summary>
        public ImageMode ImageMode
        {
            get
            {
                if (this.GetString("imageMode") != null)
                {
                    return (ImageMode)Enum.Parse(typeof(ImageMode), this.GetString("imageMode"), true);
                }
                return ImageMode.None;
            }
            set
            {
                this.SetString("imageMode", value.ToString().ToLower());
            }
        }

        public Nullable<bool> ShowCount
        {
            get { return this.GetBool("showCount"); }
            set { this.SetBool("showCount", value); }
        }

        /// <summary>
        /// Conversion goes through HeadingModeToString and StringToHeadingMode, so the stored
        /// string is "none" for the zero value and otherwise the enum's ToString text.
        /// </summary>
        public HeadingMode ItemHeaderSize
        {
            get
            {
                if (this.GetString("itemHeaderSize") != null)
                {
                    return StringToHeadingMode(this.GetString("itemHeaderSize"));
                }
                return HeadingMode.None;
            }
            set
            {
                this.SetString("itemHeaderSize", HeadingModeToString(value));
            }
        }

		public ListViewBindings Bindings 
		{
            get { return this.GetModel<ListViewBindings>("bindings"); }
			set { this.SetModel<ListViewBindings>("bindings", value); }
		}
        /// <summary>
        /// ToArrays rebuilds this list from Bindings.AllKeys, and a key's index here is its slot in
        /// every row array; ToDataTable reads it too, so ToArrays has to have run first.
        /// </summary>
        internal List<string> BindingsKeys { get; set; }

        public Nullable<bool> LocalSchemaTransform
        {
            get { return this.GetBool("localSchemaTransform"); }
            set { this.SetBool("localSchemaTransform", value); }
        }

        public Nullable<bool> EnableUTCDates
        {
            get { return this.GetBool("enableUtcDates"); }
            set { this.SetBool("enableUtcDates", value); }
        }

        public Nullable<bool> GenerateCompactJSONResponse
        {
            get { return this.GetBool("generateCompactJSONResponse"); }
            set { this.SetBool("generateCompactJSONResponse", value); }
        }

        public string SearchTrayExpandLabel
        {
            get { return this.GetString("searchTrayExpandLabel"); }
            set { this.SetString("searchTrayExpandLabel", value); }
        }

        public Nullable<bool> OData
        {
            get { return this.GetBool("odata"); }
            set { this.SetBool("odata", value); }
        }

        public string ItemTheme
        {
            get { return this.GetString("itemTheme"); }
            set { this.SetString("itemTheme", value); }
        }

        public string SearchTheme
        {
            get { return this.GetString("searchTheme"); }
            set { this.SetString("searchTheme", value); }
        }

        public string SearchFooterTheme
        {
            get { return this.GetString("searchFooterTheme"); }
            set { this.SetString("searchFooterTheme", value); }
        }

        public string CountTheme
        {
            get { return this.GetString("countTheme"); }
            set { this.SetString("countTheme", value); }
        }

        public string SubPageHeaderTheme
        {
            get { return this.GetString("subPageHeaderTheme"); }
            set { this.SetString("subPageHeaderTheme", value); }
        }

        public string ListDividerTheme
        {
            get { return this.GetString("listDividerTheme"); }
            set { this.SetString("listDividerTheme", value); }
        }

        public Nullable<bool> CreateSubPagesOnInit
        {
            get { return this.GetBool("createSubPagesOnInit"); }
            set { this.SetBool("createSubPagesOnInit", value); }
        }

        /// <summary>
        /// When set, request query strings are read from this helper's view context; otherwise the
        /// code falls back to HttpContext.Current.
        /// </summary>
        public HtmlHelper HtmlHelper
        {
            get;
            set;
        }

        /// <summary>
        /// Serializes options to JSON string
        /// </summary>
        /// <param name="store">Values to serialize</param>
        /// <returns>JSON based serialization based on values input.</returns>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // An empty store yields null rather than an object literal, even if DataView holds
            // bound data.
            if (store.Count == 0)
            {
                return null;
            }

            // serialize store entries into javascript string
            System.Text.StringBuilder jsOptions = new System.Text.StringBuilder();
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            // The limits are raised so large data sets and deeply nested hierarchical responses
            // serialize without hitting the serializer's default length and depth caps.
            serializer.MaxJsonLength = int.MaxValue;
            serializer.RecursionLimit = 100;

            // Forcing JSON here makes the dataSourceType test below pass whenever DataView is set;
            // the stored value itself is skipped in the loop because it is written separately.
            this.ClientDataSourceType = Infragistics.Web.Mvc.Mobile.ClientDataSourceType.JSON;
            // if the dataSourceUrl option is set
            if (!string.IsNullOrEmpty(this.DataSourceUrl))
            {
                // and if it is null, whether or not the dataSource call earlier or not, we are sure that it is only the URL
                // otherwise we can be sure that the DataSourceUrl is a deferred binding post setup so we needto assign dataSource as well.
                if (this.DataView != null)
                {
                    // With both a URL and bound data, the client gets the URL plus the records
                    // inlined; with only a URL, the URL string itself is sent as dataSource.
                    jsOptions.Append("dataSourceUrl: '" + this.DataSourceUrl + "',");
                    jsOptions.Append("dataSource: " + serializer.Serialize(this.DataView.Data) + ",");
                }
                else
                {
                    jsOptions.Append("dataSource: '" + this.DataSourceUrl + "',");
                }
            }
            else
            {
                if (this.DataView != null)
                {
                    jsOptions.Append("dataSource: " + serializer.Serialize(this.DataView.Data) + ",");
                }
            }

            // The type is emitted only when data was bound on the server, and GetDataSourceType
            // turns JSON into "json".
            if (this.ClientDataSourceType != ClientDataSourceType.NotSet && this.DataView != null)
            {
                jsOptions.Append("dataSourceType: '" + GetDataSourceType(this.ClientDataSourceType) + "',");
            }

            // The client always receives false here, whatever the stored autoGenerateLayouts value
            // is; the stored flag only drives GenerateLayouts during DataBind.
            jsOptions.Append("autoGenerateLayouts: false,");

            string strVal;
            string key;
            foreach (KeyValuePair<string, object> item in store)
            {
                key = item.Key;
                // These keys were already written above, so they are skipped to keep each option
                // from appearing twice.
                if (key == "dataSourceUrl" || key == "dataSource" || key == "clientDataSourceType" || key == "autoGenerateLayouts")
                {
                    continue;
                }
                // Null values are converted through JsonFromString(null), and any entry whose
                // converted text is null is left out of the result.
                if (item.Value == null)
                    strVal = this.JsonFromString(null);
                else
                    strVal = this.JsonFromObject(item.Value);
                if (strVal != null)
                    jsOptions.AppendFormat("{0}: {1}, ", item.Key, strVal);
            }

            // The trailing ", " from the last entry is trimmed before wrapping: for example
            // "inset: true, " becomes "{ inset: true }".
            string strRes = jsOptions.ToString().TrimEnd(',', ' ');
            // Make empty json object into string or add braces if applicable
            return string.IsNullOrEmpty(strRes) ? string.Empty : string.Format("{{ {0} }}", strRes);
        }

        /// <summary>
        /// Returns a map of HTML attribute : HTML attribute value entries
        /// </summary>
        /// <param name="key">The key of the options object in the store.</param>
        /// <param name="store">The store</param>
        /// <returns>Map of HTML attribute : HTML attribute value</returns>
        protected override IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
        {
            // This runs before the empty-store check, so it happens on every call.
            this.EnsureClientEvents(store, false);
            IDictionary<string, object> retVal = new Dictionary<string, object>();

            if (store.Count == 0)
            {
                return retVal;
            }
            // The prefix is "data-" plus the jQuery Mobile namespace when one is set; with no
            // namespace, the attribute for "data-source-url" is written as "data-data-source-url".
            string prefix = "data-";
            if (!string.IsNullOrEmpty(MobileModelBase.JQueryMobileNamespace))
            {
                prefix += MobileModelBase.JQueryMobileNamespace;
            }
            object val;
            System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            jss.MaxJsonLength = int.MaxValue;
            jss.RecursionLimit = 100;
            // if the dataSourceUrl option is set

            
            this.ClientDataSourceType = Infragistics.Web.Mvc.Mobile.ClientDataSourceType.JSON;
            if (!string.IsNullOrEmpty(this.DataSourceUrl))
            {
                // and if it is null, whether or not the dataSource call earlier or not, we are sure that it is only the URL
                // otherwise we can be sure that the DataSourceUrl is a deferred binding post setup so we needto assign dataSource as well.
                if (this.DataView != null)
                {
                    retVal.Add(prefix + "data-source-url", this.DataSourceUrl);

                    // The records are not embedded in an attribute; the attribute holds a name
                    // made from the widget ID, for example ID "list1" gives "list1_data".
                    retVal.Add(prefix + "data-source", this.ID + "_data");
                }
                else
                {
                    retVal.Add(prefix + "data-source", this.DataSourceUrl);
 
                }
            }
            else
            {
                if (this.DataView != null)
                {
                    retVal.Add(prefix + "data-source", ID + "_data");
                }
            }

            if (this.ClientDataSourceType != ClientDataSourceType.NotSet && this.DataView != null)
            {
                retVal.Add(prefix + "data-source-type", GetDataSourceType(this.ClientDataSourceType));
            }

            // This attribute's value is the boolean false rather than a string, whatever the
            // stored option holds.
            retVal.Add(prefix + "auto-generate-layouts", false);

            string strKey;
            foreach (KeyValuePair<string, object> item in store)
            {
                strKey = item.Key;
                // Besides the keys written above, the child layout and the two item templates are
                // not turned into attributes here.
                if (strKey == "dataSourceUrl" || strKey == "dataSource" || strKey == "clientDataSourceType" || strKey == "autoGenerateLayouts"
                    || strKey == "childLayout" || strKey == "itemTemplate" || strKey == "itemDetailsTemplate")
                {
                    continue;
                }

                // Each feature adds a flag attribute built from its name, with the first character
                // of the converted name dropped before the prefix is added, and then any
                // attributes it converts to are merged in; Dictionary.Add throws if two entries
                // produce the same attribute name.
                if (item.Key == "features")
                {
                    foreach (ListViewFeature feature in (item.Value as List<ListViewFeature>))
                    {
                        retVal.Add( prefix + ToJqmAttributeString(feature.Name).Substring(1), "true");
                        object featureResult = HtmlStringFromObject("", feature);
                        
                        if (featureResult is IDictionary<string, object>)
                        {
                            foreach (KeyValuePair<string, object> attribute in (IDictionary<string, object>)featureResult)
                                retVal.Add(attribute);
                        }
                    }
                    continue;
                }
                // A string result becomes one prefixed attribute, a dictionary result is merged in
                // with its keys as given, and a result of any other type adds nothing.
                if (item.Value == null)
                {
                    val = HtmlStringFromString(null);
                }
                else
                {
                    val = HtmlStringFromObject(item.Key, item.Value);
                }
                if (val is string)
                {
                    retVal.Add(prefix + ToJqmAttributeString(item.Key), val);
                }
                else if (val is IDictionary<string, object>)
                {
                    foreach (KeyValuePair<string, object> attribute in (IDictionary<string, object>)val)
                        retVal.Add(attribute);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Filled by RenderFlatQueryable or RenderHierarchicalQueryable; both serializers and
        /// GetData read it afterwards.
        /// </summary>
        public LargeJsonResult DataView { get; set; }

        public List<ListViewFeature> Features
        {
            get { return this.GetIEnumerable<List<ListViewFeature>>("features"); }
            set { this.SetIEnumerable<List<ListViewFeature>>("features", value); }
        }

        /// <summary>
        /// The public property goes through the explicit interface member, whose setter stores the
        /// value with an as-cast, so an IListViewChildLayoutModel that is not a
        /// ListViewChildLayoutModel is stored as null.
        /// </summary>
        public ListViewChildLayoutModel ChildLayout
        {
            get { return ((IListViewModel)this).ChildLayout as ListViewChildLayoutModel; }
            set { ((IListViewModel)this).ChildLayout = value; }
        }
        IListViewChildLayoutModel IListViewModel.ChildLayout
        {
            get { return this.GetModel<ListViewChildLayoutModel>("childLayout"); }
            set { this.SetModel<ListViewChildLayoutModel>("childLayout", value as ListViewChildLayoutModel); }
        }

        /// <summary>
        /// Stored as initialDataBindDepth: true writes 0 and false or null writes -1; the getter
        /// tests val &gt; -1, so a missing value reads as false and the getter never returns null,
        /// which means children are rendered eagerly by default.
        /// </summary>
        public Nullable<bool> LoadChildrenOnDemand
        {
            get
            {
                int? val = this.GetInt("initialDataBindDepth");
                return (val > -1) ? true : false;
            }
            set
            {
                bool? val = value;
                if (val == true)
                {
                    this.SetInt("initialDataBindDepth", 0);
                }
                else
                {
                    this.SetInt("initialDataBindDepth", -1);
                }
            }
        }

        public Nullable<bool> AutoGenerateLayouts
        {
            get { return this.GetBool("autoGenerateLayouts"); }
			set { this.SetBool("autoGenerateLayouts", value); }
		}

		public void DataBind()
        {
            // keep a reference to the original datasource for re-binding
            this.OriginalDataSource = this.DataSource as System.Linq.IQueryable;
            this.DataBindInternal();
            // With no data source, DataBindInternal has only adjusted LocalSchemaTransform, and
            // DataView keeps whatever it held before.
            if (this.DataSource == null)
                return;
            object queryObj = this.DataSource as System.Linq.IQueryable;

            // Layouts are generated only when there is no keyed child layout and
            // AutoGenerateLayouts is exactly true; a null value counts as off.
            if ((this.ChildLayout == null || (this.ChildLayout != null && string.IsNullOrEmpty(this.ChildLayout.Key))) && 
                AutoGenerateLayouts == true)
            {
                this.GenerateLayouts();
            }
            // A keyed child layout selects the nested render, after bindings are generated down
            // the layout chain; otherwise the already transformed DataSource is rendered as flat
            // rows.
            if (this.ChildLayout != null && !string.IsNullOrEmpty(this.ChildLayout.Key))
            {
                GenerateLayoutBindingsRecursive(this);

                List<object> list = new List<object>();

                RenderHierarchicalQueryable(queryObj as System.Linq.IQueryable);
            }
            else
            {
                RenderFlatQueryable(queryObj as System.Linq.IQueryable);
            }
        }
#region ListViewModel  DataBind Methods
        public void DataBind(string path, string layout)
        {
            ListViewChildLayoutModel foundLayout = null;
            // FindLayout walks down from this model's child layout, following the single
            // ChildLayout link at each level.
            IListViewModel rootLayout = this.ChildLayout;
            bool targetingSelf = false;
            object mixed = null;

            // When this instance is itself the requested child layout, the relation value is read
            // straight from the path instead of being searched for through the parents.
            if (this is ListViewChildLayoutModel && ((ListViewChildLayoutModel)this).Key == layout)
            {
                foundLayout = this as ListViewChildLayoutModel;
                targetingSelf = true;
            }
            else
            {
                foundLayout = FindLayout(layout, rootLayout);
            }
            //parse the path dictionary from key value pairs
            //e.g. "id:5/messageID:2343"
            if(path != null)
            {
                // For example "id:5/messageID:2343" gives {id: "5", messageID: "2343"}, with
                // values kept as strings; a repeated key keeps its last value, and a segment
                // without ':' makes keyVal[1] throw.
                string[] pathParts = path.Split('/');
                Dictionary<string, object> pathKeys = new Dictionary<string, object>();

                for (int i = 0; i < pathParts.Length; i++)
                {
                    string[] keyVal = pathParts[i].Split(':');
                    pathKeys[keyVal[0]] = keyVal[1];
                }

                // The layout lookup is checked only when a path is given.
                if (foundLayout == null)      
                    throw new Exception("ChildLayout: " + layout + " not found!");
                string[] relations; 
                object[] relValues;

                // The foreign key is used when set, otherwise the primary key; the name may hold
                // several fields separated by commas.
                string relationship = foundLayout.Bindings.ForeignKey != null ? foundLayout.Bindings.ForeignKey : foundLayout.Bindings.PrimaryKey;
                if(targetingSelf)
                {
                    // When the target is a parent's child, MatchRelation instead finds the parent
                    // level's primary key value in the path.
                    mixed = pathKeys[relationship];
                }
                else
                {
                    mixed = MatchRelation(relationship, pathKeys, this, layout);
                }


                // check the value type early so a wrong value fails here
                if (relationship == foundLayout.Bindings.CountKeyBinding.FieldName )
                {
                    // The parsed number is discarded; for example a value of "abc" throws
                    // FormatException here, before any query is built.
                    int val = int.Parse(mixed as string); 
                }
                else if (foundLayout.Bindings.CustomBindings.Count > 0)
                {
                    foreach (ListViewCustomBinding binding in foundLayout.Bindings.CustomBindings)
                    {
                        if (binding.FieldName == relationship)
                        {
                            if (binding.DataType == "number")
                            {
                                int val = int.Parse(mixed as string);
                            }
                            break;
                        }
                    }
                }

                IQueryable newDataSource = this.DataSource as System.Linq.IQueryable;
                // For a composite key such as "A,B", the value is first split by commas, and then
                // each slot is resolved again through MatchRelation for its own field name,
                // replacing the split value.
                if (relationship.IndexOf(",") != -1)
                {
                    relations = relationship.Split(',');
                    relValues = (mixed as string).Split(',');

                    for (int i = 0; i < relations.Length; i++)
                    {
                        relValues[i] = MatchRelation(relations[i], pathKeys, this, layout) as string;
                    }
                }
                else
                {
                    relations = new string[]{relationship};
                    relValues = new object[]{mixed};
                }

                // Each field becomes an equals condition joined with AND; for example field
                // "CustomerID" with value "5" gives CustomerID equals "5".
                List<ListViewFilterExpression> filterExprs = new List<ListViewFilterExpression>();
                
                for(int i = 0; i < relations.Length; i++)
                {
                    ListViewFilterExpression newExpr = new ListViewFilterExpression();

                    newExpr.Key = relations[i];
                    newExpr.Logic = "AND";
                    newExpr.Condition = "equals";
                    newExpr.Expr = relValues[i] as string;

                    filterExprs.Add(newExpr);
                }

                ListViewFiltering filter = new ListViewFiltering();
                newDataSource = newDataSource.Where(filter.BuildPredicate(filterExprs, foundLayout));
                
                // The filtered query replaces DataSource, so the DataBind call below renders only
                // the matching rows.
                this.DataSource = newDataSource;
            }

            // Copying the found layout's bindings, features and child layout onto this instance
            // makes the DataBind call below render that level as if it were the root, replacing
            // this instance's own hierarchy.
            this.Bindings = foundLayout.Bindings;
            this.Features = foundLayout.Features;
            this.ChildLayout = foundLayout.ChildLayout;
            this.DataBind();
        }

        /// <summary>
        /// Walks down the layout chain until a child's foreign or primary key equals primaryKey and
        /// the child's key equals layoutKey, then returns the path value under the current level's
        /// primary key. For example, a root keyed "id" whose child "Messages" has foreign key "id"
        /// gives "5" for path "id:5" and layout "Messages". It returns null when no level matches,
        /// and a missing path key throws KeyNotFoundException.
        /// </summary>
        internal object MatchRelation(string primaryKey, Dictionary<string, object> primaryKeys, IListViewModel layout, string layoutKey)
        {
            string relationshipTarget = null;
            object foundRelationship = null;
            
            IListViewChildLayoutModel childLayout = layout.ChildLayout;
            // no match -- if we can go deeper we'll try
            if (layout.ChildLayout != null && !string.IsNullOrEmpty(layout.ChildLayout.Key))
            {
                if ((childLayout.Bindings.ForeignKey != null && childLayout.Bindings.ForeignKey == primaryKey)
                    || childLayout.Bindings.PrimaryKey == primaryKey)
                {
                    if (layoutKey == childLayout.Key)
                    {
                        relationshipTarget = layout.Bindings.PrimaryKey;

                        foundRelationship = primaryKeys[relationshipTarget];
                        return foundRelationship;
                    }
                }
                if (!string.IsNullOrEmpty(childLayout.ChildLayout.Key))
                    foundRelationship = MatchRelation(primaryKey, primaryKeys, childLayout, layoutKey);
            }
            return foundRelationship;
        }

        /// <summary>
        /// Searches the child chain for a layout with the given key and returns null when the chain
        /// ends or reaches an unkeyed layout. rootLayout has to implement
        /// IListViewChildLayoutModel, since its key is read through that interface.
        /// </summary>
        internal ListViewChildLayoutModel FindLayout(string layout, IListViewModel rootLayout)
        {
            ListViewChildLayoutModel resultLayout = null;
            if (rootLayout != null && !string.IsNullOrEmpty(((IListViewChildLayoutModel)rootLayout).Key))
            {

                if (((IListViewChildLayoutModel)rootLayout).Key == layout)
                {
                    return rootLayout as ListViewChildLayoutModel;
                }
                resultLayout = FindLayout(layout, rootLayout.ChildLayout);
            }

            return resultLayout;
        }

        /// <summary>
        /// Returns rootLayout when its direct child carries the key; otherwise it returns whatever
        /// FindLayout finds further down the child chain.
        /// </summary>
        internal ListViewModel FindParentLayout(string layout, IListViewModel rootLayout)
        {
            ListViewChildLayoutModel resultLayout = null;
            if (rootLayout.ChildLayout != null && !string.IsNullOrEmpty(rootLayout.ChildLayout.Key))
            {

                if (rootLayout.ChildLayout.Key == layout)
                {
                    return rootLayout as ListViewModel;
                }
                resultLayout = FindLayout(layout, rootLayout.ChildLayout);
            }
            return resultLayout;
        }
        /// <summary>
        /// In compact mode each row becomes an array of values in Bindings.AllKeys order; otherwise
        /// the rows are serialized as objects. Either way the data is wrapped, each feature may
        /// adjust the result, and metadata is processed last, after all features have run.
        /// </summary>
        private void RenderFlatQueryable(System.Linq.IQueryable queryable)
        {
            if (this.GenerateCompactJSONResponse == true)
            {
                this.DataView = DataUtils.ArraysToJSON(this.ToArrays(queryable));
            }
            else
            {
                this.DataView = DataUtils.QueryableToJSON(queryable);
            }

            // package the data in a consistent format
            this.DataView.Data = new WrappedListViewResponse(this.DataView.Data, this);

            // if response features added, then we need to massage
            foreach (ListViewFeature feature in this.Features)
            {
                feature.HandleResponse(this.DataView);
            }

            (this.DataView.Data as WrappedListViewResponse).ProcessMetadata();
        }

        /// <summary>
        /// The root response wraps an empty list whose metadata is processed before the features
        /// run, unlike the flat path; the recursive call then fills the list with rows.
        /// </summary>
        private void RenderHierarchicalQueryable(System.Linq.IQueryable queryable)
        {
            List<object> list = new List<object>();
            this.DataView = new LargeJsonResult();
            this.DataView.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            this.DataView.Data = list;
            WrappedListViewResponse rootResponse = new WrappedListViewResponse(list, this);
            rootResponse.ProcessMetadata();
            this.DataView.Data = rootResponse;

            // if response features added, then we need to massage
            foreach (ListViewFeature feature in this.Features)
            {
                feature.HandleResponse(rootResponse);
            }

            // Rows are added to response.Records, so Records must be the List<object> passed to
            // the wrapper.
            RenderHierarchicalQueryableRecursive(queryable, rootResponse, this);
        }

        private void RenderHierarchicalQueryableRecursive(System.Linq.IQueryable queryable, WrappedListViewResponse response, ListViewModel baseLayout)
        {
            // A layout without a ModelType takes the type of its first row, and that type is then
            // used for every later row at this level.
            Type tipe = baseLayout.ModelType;
            foreach (var rowTyped in queryable.AsQueryable())
            {
                if (tipe == null)
                {
                    tipe = rowTyped.GetType();
                    this.ModelType = tipe;
                }

                // simple object
                var rd = new Dictionary<string, object>();

                // Each row becomes a dictionary holding exactly the bound keys, read by reflection
                // using the exact property name.
                foreach (var key in baseLayout.Bindings.AllKeys)
                {
                    PropertyInfo property = tipe.GetProperty(key);
                    var value = property.GetValue(rowTyped);

                    rd[key] = value;
                }

                // Since the getter never returns null, this branch always runs; false means child
                // rows are read and rendered now.
                if (baseLayout.LoadChildrenOnDemand != null)
                {
                    if ((bool)baseLayout.LoadChildrenOnDemand == false)
                    {
                        if (baseLayout.ChildLayout != null && !string.IsNullOrEmpty(baseLayout.ChildLayout.Key))
                        {

                            string layoutName = baseLayout.ChildLayout.Key;
                            List<object> list = new List<object>();

                            // The child collection is read from the row property named after the
                            // child layout key.
                            PropertyInfo recordType = tipe.GetProperty(layoutName);

                            IQueryable childQueryable = null;
                            object childQueryObj = recordType.GetValue(rowTyped);
                            
                            // if there are no child records
                            if (childQueryObj == null)
                                rd[layoutName] = new WrappedListViewResponse(list);
                            else if (childQueryObj is IEnumerable)
                                childQueryable = Queryable.AsQueryable(childQueryObj as IEnumerable);
                            else if (childQueryObj is IQueryable)
                                childQueryable = childQueryObj as IQueryable;
                            else
                                throw new Exception("The supplied DataSource for layout: " + layoutName + " must be of type IEnumerable or IQueryable");

                            if (childQueryable != null)
                            {
                                // The query string drives each feature's transform; the null check
                                // below keeps features working on an empty collection.
                                NameValueCollection ctx = this.HtmlHelper != null ? this.HtmlHelper.ViewContext.HttpContext.Request.QueryString : System.Web.HttpContext.Current.Request.QueryString;

                                WrappedListViewResponse childResponse = new WrappedListViewResponse(list, baseLayout.ChildLayout);
                                childResponse.ProcessMetadata();

                                // if response features added, then we need to massage
                                foreach (ListViewFeature feature in baseLayout.ChildLayout.Features)
                                {
                                    baseLayout.ChildLayout.DataSource = childQueryable;
                                    feature.TransformDataSource(ctx == null ? new NameValueCollection() : ctx, baseLayout.ChildLayout, out childQueryable);
                                    feature.HandleResponse(childResponse);
                                }

                                rd[layoutName] = childResponse;
                                // Recursion fills childResponse with this row's child records,
                                // using the child layout's bindings.
                                RenderHierarchicalQueryableRecursive(childQueryable, childResponse, baseLayout.ChildLayout);
                            }
                        }
                    }
                    else if (baseLayout.ChildLayout != null && !string.IsNullOrEmpty(baseLayout.ChildLayout.Key))
                    {
                        List<object> list = new List<object>();

                        WrappedListViewResponse childResponse = new WrappedListViewResponse(list, baseLayout.ChildLayout);
                        childResponse.ProcessMetadata();
                        rd[(baseLayout.ChildLayout as ListViewChildLayoutModel).Key] = childResponse;
                    }
                }
                ((List<object>)response.Records).Add(rd);
            }
        }

#endregion

        /// <summary>
        /// A non-nullable value type is unboxed with Convert, because TypeAs accepts only reference
        /// and nullable types; for example int uses Convert, while int? and string use TypeAs.
        /// </summary>
        private UnaryExpression GetConversion(Type type, System.Linq.Expressions.Expression expression)
        {
            if (type.IsValueType)
            {
                if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(Nullable<>))
                    return Expression.Convert(expression, type);
            }
            return Expression.TypeAs(expression, type); // nullable or ref, use as cast
        }

        /// <summary>
        /// Builds a lambda that casts the object to the type, reads the property and boxes the
        /// result, then compiles it once per key. For example type "Shop.Item" and property "Name"
        /// give key "Shop.ItemName". When piout is null the property is looked up by propertyName,
        /// and when propertyName is null piout's name forms the key.
        /// </summary>
        protected object GetValueFast(object record, Type type, PropertyInfo piout, string propertyName)
        {
            string key = type.FullName + (propertyName == null ? piout.Name : propertyName);
            if (this.currentKey != key)
            {
                this.currentKey = key;
                if (!this.getPropertyValueDictionary.TryGetValue(this.currentKey, out this.getPropertyValue))
                {
                    PropertyInfo prop = null;
                    if (piout == null)
                    {
                        prop = type.GetProperty(propertyName);
                    }
                    else
                    {
                        prop = piout;
                    }
                    ParameterExpression arg = Expression.Parameter(typeof(object), "obj");
                    UnaryExpression typedArg = GetConversion(type, arg);
                    UnaryExpression propReturn = 
                        Expression.TypeAs(Expression.Property(typedArg, prop), typeof(object));
                    this.getPropertyValue = 
                        Expression.Lambda<Func<object, object>>(propReturn, new ParameterExpression[] { arg }).Compile();
                    this.getPropertyValueDictionary.Add(this.currentKey, this.getPropertyValue);
                }
            }
            return this.getPropertyValue(record);
        }

        internal void DataBindInternal()
        {
            //if our datasource is null, it is assumed to be set custom by the user and it's up to them to handle it.
            if(DataSource == null)
            {
                // With no data source, the only work is turning on LocalSchemaTransform when a
                // date custom binding exists; an explicit true or false already set is kept.
                if (this.Bindings != null  && this.Bindings.CustomBindings != null)
                {
                    foreach (ListViewCustomBinding binding in Bindings.CustomBindings)
                    {
                        if (binding.DataType == "date")
                        {
                            if (!LocalSchemaTransform.HasValue)
                            {
                                LocalSchemaTransform = true;
                            }
                        }
                    }
                }
                return;
            }


            // Only the out variable of the feature calls below uses this value.
            IQueryable queryable = this.DataSource as IQueryable;

            // HttpContext.Current has to be available when no HtmlHelper is set.
            NameValueCollection ctx = this.HtmlHelper != null ? this.HtmlHelper.ViewContext.HttpContext.Request.QueryString : System.Web.HttpContext.Current.Request.QueryString;
            // Bindings are generated only when none are given; given bindings still get the date
            // check below.
            if (this.Bindings == null || this.Bindings.IsEmpty)
            {
                GenerateBindings();
            }
            else if (this.Bindings.CustomBindings != null)
            {
                foreach (ListViewCustomBinding binding in this.Bindings.CustomBindings)
                {
                    if (binding.DataType == "date")
                    {
                        
                        if (!this.LocalSchemaTransform.HasValue)
                        {
                            this.LocalSchemaTransform = true;
                        }
                    }
                }
            }

            // Nullable detection needs Bindings, so it runs after generation.
            CheckNullables();
            // if response features added, then we need to massage
            foreach (ListViewFeature feature in Features)
            {
                feature.TransformDataSource(ctx == null ? new NameValueCollection() : ctx, this, out queryable);
                // Writing each result back to DataSource means the next feature starts from the
                // previous feature's output.
                this.DataSource = queryable;
            }
        }

        /// <summary>
        /// Generates columns if none are specified
        /// </summary>
        private void GenerateBindings()
        {
            // Reads only the first record and assigns each public, non-collection property a
            // binding role. A role is taken from GuessBinding and stored in the matching
            // "<role>Key" slot on ListViewBindings, for example "Text" goes into TextKey. A Custom
            // role or an already filled slot makes the property a custom binding instead. For
            // example, two plain string properties both guess Text; whichever comes first in
            // GetProperties order gets TextKey, and the other becomes custom.
            if (this.DataSource == null || (this.Bindings != null && !this.Bindings.IsEmpty))
                return;
            if (!(this.DataSource is IQueryable))
                throw new Exception(SR.GetString("ListView_MustImplementIQueryable"));
            var enumerator = ((IQueryable)this.DataSource).Take(1).GetEnumerator();
            enumerator.MoveNext();

            object record = enumerator.Current;

            // if there are no records, we can't auto-gen
            if (record == null) return;

            ListViewBindings uiBinding = new ListViewBindings();
            Type bindingsType = typeof(ListViewBindings);
            var properties = record.GetType().GetProperties();
            
            foreach (var property in properties)
            {
                if (!this.ShouldAutoGenerate(property))
                    continue;
                
                //if it's enumerable (other than a string) don't count it as a column
                if (property.PropertyType.GetInterface(typeof(IEnumerable).Name) != null ||
                    property.PropertyType.GetInterface(typeof(IEnumerable<>).Name) != null)
                {
                    if (property.PropertyType != typeof(string))
                        continue;
                }


                string binding = GuessBinding(record, property);
                if (binding == "Custom" || bindingsType.GetProperty( binding + "Key").GetValue(uiBinding, null) != null)
                {
                    var col = new ListViewCustomBinding( property.Name, DataUtils.GetBindingType(property.PropertyType) );
                    if (uiBinding.CustomBindings == null)
                    {
                        uiBinding.CustomBindings = new List<ListViewCustomBinding>();
                    }
                    uiBinding.CustomBindings.Add(col);
                    // A date custom binding turns on LocalSchemaTransform unless it already has a
                    // value.
                    if(col.DataType == "date")
                    {
                        if (!LocalSchemaTransform.HasValue)
                        {
                            LocalSchemaTransform = true;
                        }
                    }
                }
                else
                {
                    bindingsType.GetProperty(binding + "Key").SetValue(uiBinding, property.Name, null); 
                }
            }
            this.Bindings = uiBinding;
            DidGenerateColumns = true;
        }

        private string GuessBinding(object record, System.Reflection.PropertyInfo property)
        {
            var value = property.GetValue(record, null);
            string name = property.Name;
            
            switch(name)
            {
                case "Text":
                    return "Text";
                case "NavigateUrl":
                    return "NavigateUrl";
                case "ImageUrl":
                    return "ImageUrl";
                case "Count":
                    return "Count";
                case "Description":
                    return "Description";
                case "Header":
                    return "Header";
                case "Title":
                    return "Title";
                case "IsDivider":
                    return "IsDivider";
                case "PrimaryKey":
                    return "PrimaryKey";
                default:
                    break;
            }

            if (property.PropertyType == typeof(string) && value != null)
            {
                string stringValue = (string)value;
                if (stringValue.Contains(".gif") || stringValue.Contains(".png") || stringValue.Contains(".jpg"))
                {
                    return "ImageUrl";
                }
                else if (stringValue.StartsWith("http://") || stringValue.Contains(".htm") || stringValue.Contains(".aspx"))
                {
                    return "NavigateUrl";
                }
                else
                {
                    return "Text";
                }
            }

            if (DataUtils.GetBindingType(property.PropertyType) == "number")
            { 
                return "Count";
            }
            if (DataUtils.GetBindingType(property.PropertyType) == "bool")
            { 
                return "IsDivider";
            }

            return "Custom";
        }

        /// <summary>
        /// A property is kept only if it has a public getter and no DisplayAttribute sets
        /// AutoGenerateField explicitly to false; an unset AutoGenerateField returns null and keeps
        /// the property.
        /// </summary>
        private bool ShouldAutoGenerate(System.Reflection.PropertyInfo prop)
        {
            // property must be publicly readable
            if (!prop.CanRead || (prop.GetGetMethod() == null || !prop.GetGetMethod().IsPublic))
                return false;
            object[] attributes = prop.GetCustomAttributes(true);
            // loop thru attributes to make sure we don't have an [AutoGenerateField=false]
            foreach (var attrib in attributes)
            {
                DisplayAttribute dataAttrib = attrib as DisplayAttribute; // there can be only one
                if (dataAttrib != null &&
                    dataAttrib.GetAutoGenerateField() == false)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Marks each bound field whose property on the first record is Nullable&lt;T&gt;; an empty
        /// source leaves NullableFields unchanged.
        /// </summary>
        private void CheckNullables()
        {
            if (this.DataSource == null)
                return;
            if (!(this.DataSource is IQueryable))
                throw new Exception(SR.GetString("ListView_MustImplementIQueryable"));

            var enumerator = ((IQueryable)this.DataSource).Take(1).GetEnumerator();
            enumerator.MoveNext();
            object record = enumerator.Current;

            // if there are no records, we can't check
            if (record == null) return;

            var properties = record.GetType().GetProperties();

            foreach (var prop in properties)
            {
                var name = prop.Name;
                var type = prop.PropertyType;
                foreach (var column in Bindings.AllKeys)
                {
                    if (name == column)
                    {
                        if (type.IsGenericType && 
                            type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                        {
                            // we have a nullable field!
                            Bindings.NullableFields.Add(column, true);
                        }
                        // Once the matching key is found the inner loop stops, because each
                        // property name can match at most one key.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only an IQueryable source is accepted; other sources throw before any layout is built.
        /// </summary>
        private void GenerateLayouts()
        {
            if (this.DataSource == null)
                return;
            if (!(this.DataSource is IQueryable))
                throw new Exception(SR.GetString("ListView_MustImplementIQueryable"));


            GenerateLayoutsRecursive(this.DataSource, this);
        }

        /// <summary>
        /// Walks the rows until one yields a child layout. Each collection property other than
        /// string sets a new ChildLayout keyed by its name, so with several such properties the
        /// last one in GetProperties order remains. The walk recurses into that row's collection to
        /// build deeper levels, and null rows are skipped.
        /// </summary>
        private void GenerateLayoutsRecursive(object ds, ListViewModel parent)
        {
            Type tipe = parent.ModelType;

            if (ds == null)
                return;

            foreach (var rowTyped in ds as System.Linq.IQueryable)
            {
                if (rowTyped != null)
                {
                    if (tipe == null)
                    {
                        parent.ModelType = rowTyped.GetType();
                        tipe = parent.ModelType;
                    }
                    var properties = tipe.GetProperties();

                    foreach (var property in properties)
                    {

                        if (!this.ShouldAutoGenerate(property))
                            continue;

                        var propName = property.Name;
                        var propType = property.PropertyType;

                        //Gotta check that the IEnumerable is not a string..

                        if (propType.GetInterface(typeof(IEnumerable).Name) != null ||
                            propType.GetInterface(typeof(IEnumerable<>).Name) != null)
                        {
                            if (propType.FullName != typeof(string).FullName)
                            {
                                var layout = new ListViewChildLayoutModel();
                                layout.Key = property.Name;
                                parent.ChildLayout = layout;

                                // This reads HttpContext.Current directly, even when HtmlHelper is
                                // set; features are inferred only when the "layout" query value
                                // equals this layout's key.
                                var ctx = System.Web.HttpContext.Current.Request.QueryString;
                                if (ctx["layout"] != null && ctx["layout"] == layout.Key)
                                {
                                    layout.Features = ListViewDataSourceActionAttribute.InferFeatures(ctx);
                                }

                                object nextDs = property.GetValue(rowTyped, null);
                                // Plain enumerables are wrapped with AsQueryable because the
                                // recursive call iterates its source as an IQueryable.
                                if (!(nextDs is IQueryable) && nextDs is IEnumerable)
                                {
                                    nextDs = Queryable.AsQueryable((System.Collections.IEnumerable)nextDs);
                                }
                                GenerateLayoutsRecursive(nextDs, layout);
                            }
                        }

                    }
                    // break out of outer foreach
                    if (parent.ChildLayout != null)
                        break;
                }
            }
        }

        /// <summary>
        /// Fills in bindings down the child chain using the first parent rows whose child
        /// collections can supply a record. It returns early when there is no keyed child, no
        /// queryable source, or when the child already has bindings. For each parent row, it checks
        /// the whole chain with AllChildrenGenerated; if every level now has bindings it stops.
        /// Otherwise it points the child at this row's collection, generates bindings, and
        /// recurses. If a row's child collection is empty, GenerateBindings leaves the child
        /// unbound, so the next parent row is tried.
        /// </summary>
        private void GenerateLayoutBindingsRecursive(ListViewModel parent)
        {
            if (parent.ChildLayout == null)
                return;
            if (string.IsNullOrEmpty(parent.ChildLayout.Key))
                return;

            var rootDs = parent.DataSource as IQueryable;
            if (rootDs == null)
                return;

            ListViewChildLayoutModel child = (ListViewChildLayoutModel)parent.ChildLayout;
            if (!child.Bindings.IsEmpty)
                return;


            bool childLayoutSourceGenerated = false;
            foreach (var record in rootDs)
            {
                var keyBinding = new SortExpression { Mode = SortMode.Ascending };
                if (parent.Bindings.PrimaryKey != null)
                    keyBinding.Key = parent.Bindings.PrimaryKey;
                else if(parent.Bindings.IsEmpty)
                    throw new Exception(SR.GetString("ListView_NoParentBindings"));

                var expressions = new List<SortExpression>();
                expressions.Add(keyBinding);

                // A null parent row ends the whole walk rather than skipping to the next row.
                if (record == null) return;

                // set up our model type
                var tipe = parent.ModelType;
                if (tipe == null)
                {
                    tipe = record.GetType();
                    parent.ModelType = tipe;
                }
                var properties = tipe.GetProperties();
                foreach (var property in properties)
                {
                    var propName = property.Name;
                    if (propName == child.Key)
                    {
                        // stop if every child layout already has bindings
                        bool needsGeneration = true;
                        this.AllChildrenGenerated(child, ref needsGeneration);
                        // needsGeneration stays true only when AllChildrenGenerated found bindings
                        // at every level, and in that case the walk stops here.
                        if (needsGeneration)
                        {
                            childLayoutSourceGenerated = true;
                            break;
                        }
                        object nextDs = property.GetValue(record, null);
                        // we must convert enumerable to queryable
                        if (!(nextDs is IQueryable) && nextDs is IEnumerable)
                        {
                            child.DataSource = Queryable.AsQueryable((System.Collections.IEnumerable)nextDs);
                        }
                        // but not queryable
                        else
                        {
                            child.DataSource = nextDs;
                        }
                        // allow consumer to specify bindings
                        if (!child.DidGenerateColumns)
                            child.GenerateBindings();
                        // recurse!
                        GenerateLayoutBindingsRecursive(child);
                        break;
                    }
                }
                
                // stop once the child layouts are generated
                if (childLayoutSourceGenerated)
                    break;
            }
        }
        /// <summary>
        /// Sets the flag to false at the first model down the chain that has neither generated nor
        /// given bindings; it never sets the flag to true, so the caller must start with true. The
        /// starting model is checked too.
        /// </summary>
        private void AllChildrenGenerated(ListViewModel model, ref bool allChildrenGenerated)
        {
            // if our child does not have bindings set yet...
            if (!model.DidGenerateColumns && model.Bindings.IsEmpty)
            {
                allChildrenGenerated = false;
                return;
            }
            if (model.ChildLayout != null && !string.IsNullOrEmpty(model.ChildLayout.Key))
            {
                AllChildrenGenerated(model.ChildLayout, ref allChildrenGenerated);
            }
        }
        /// <summary>
        /// NotSet and any value not listed map to "unknown"; the other values map to the client's
        /// names for the types.
        /// </summary>
        private string GetDataSourceType(ClientDataSourceType type)
        {
            switch (type)
            {
                case ClientDataSourceType.Array:
                    {
                        return "array";
                    }
                case ClientDataSourceType.Function:
                    {
                        return "function";
                    }

                case ClientDataSourceType.HtmlTableDOM:
                    {
                        return "htmlTableDom";
                    }

                case ClientDataSourceType.HtmlTableId:
                    {
                        return "htmlTableId";
                    }

                case ClientDataSourceType.HtmlTableString:
                    {
                        return "htmlTableString";
                    }

                case ClientDataSourceType.JSON:
                    {
                        return "json";
                    }

                case ClientDataSourceType.NotSet:
                    {
                        return "unknown";
                    }

                case ClientDataSourceType.XML:
                    {
                        return "xml";
                    }
                default:
                    {
                        return "unknown";
                    }
            }
        }

        /// <summary>
        /// If DataSource is null, this returns whatever DataView held before, which may be null.
        /// </summary>
        public JsonResult GetData() 
        {
            DataBind();
            return this.DataView;
        }

        /// <summary>
        /// Filters by the path keys and switches this instance to the named layout before binding,
        /// so this instance stays switched afterwards.
        /// </summary>
        public JsonResult GetData(string path, string layout) 
        {
            DataBind(path, layout);
            return this.DataView;
        }

        /// <summary>
        /// Projects each row into an array indexed by BindingsKeys, using the first row's type for
        /// all rows. For example, keys [Text, Count] and a row {Count=3, Text="a", Other=1} give
        /// ["a", 3]. A key with no matching property leaves its slot null, and a duplicated key
        /// fills only its first slot.
        /// </summary>
        internal virtual List<object[]> ToArrays(System.Linq.IQueryable queryable)
        {
            List<object[]> arrays = new List<object[]>();
            BindingsKeys = new List<string>();
            foreach (string key in this.Bindings.AllKeys)
            {
                BindingsKeys.Add(key);
            }
            Type type = null;

            // loop thru the results and project into the arrays
            foreach (var row in queryable)
            {
                object[] array = new object[BindingsKeys.Count];
                if (type == null)
                {
                    type = row.GetType();
                }
                PropertyInfo[] pi = type.GetProperties();
                int i = 0;
                foreach (PropertyInfo prop in pi)
                {
                    if (BindingsKeys.Contains(prop.Name))
                    {
                        array[BindingsKeys.IndexOf(prop.Name)] = prop.GetValue(row, null);
                    }
                }
                arrays.Add(array);
            }

            return arrays;
        }

        /// <summary>
        /// Columns are added from the bound keys, and their DataType is set from the first row's
        /// properties before that row is added, because DataColumn does not allow changing DataType
        /// once the table holds data. Only properties listed in BindingsKeys are copied into each
        /// row.
        /// </summary>
        private DataTable ToDataTable(IQueryable queryable)
        {
            DataTable table = new DataTable();

            // determines if we've set column data types
            bool init = false;

            // loop thru and add the columns first
            foreach (var key in this.Bindings.AllKeys)
            {
                var column = new DataColumn(key);
                table.Columns.Add(column);
            }
            Type type = null;

            // loop thru the results and project into the table
            foreach (var row in queryable)
            {
                if (type == null)
                {
                    type = row.GetType();
                }
                PropertyInfo[] pi = type.GetProperties();

                // if we haven't initialized our columns, then do it
                if (!init)
                {
                    // loop thru and set the data type for the columns
                    foreach (PropertyInfo prop in pi)
                    {
                        if (BindingsKeys.Contains(prop.Name))
                        {
                            table.Columns[prop.Name].DataType = prop.PropertyType;
                        }
                    }
                    init = true;
                }

                var dr = table.NewRow();

                foreach (PropertyInfo prop in pi)
                {
                    // then add the column values
                    if (BindingsKeys.Contains(prop.Name))
                    {
                        dr[prop.Name] = prop.GetValue(row, null);
                    }
                }

                table.Rows.Add(dr);
            }

            return table;
        }
		
		#endregion // Public

        #region Private Methods
        /// <summary>
        /// "none" in any case, or any string longer than one character, gives None; a single
        /// character is parsed by Enum.Parse, so for example "3" yields the enum value 3 whether or
        /// not a member defines it.
        /// </summary>
        private HeadingMode StringToHeadingMode(string val)
        {
            if(val.ToLower() == "none" || val.Length > 1)
                return HeadingMode.None;
            return (HeadingMode)Enum.Parse(typeof(HeadingMode), val);
        }
        /// <summary>
        /// Zero is written as "none"; other values use the enum's ToString, so a member name longer
        /// than one character reads back as None through StringToHeadingMode, while an undefined
        /// value such as 3 is written as "3" and reads back as 3.
        /// </summary>
        private string HeadingModeToString(HeadingMode val)
        {
            if ((int)val == 0)
                return "none";

            return val.ToString();
        }
#endregion

        #region IWidget Members

        public override string Selector
        {
            get
            {
                // The default selector is applied lazily, so setting null or empty restores it on
                // the next read.
                if (string.IsNullOrEmpty(this._selector))
                {
                    this._selector = ":jqmData(role='iglistview')";
                }
                return this._selector;
            }
            set
            {
                this._selector = value;
            }
        }


        #endregion

        #region IJQueryWidget Members

        /// <summary>
        /// This name is fixed and cannot be overridden per instance.
        /// </summary>
        public override string IdName
        {
            get { return "ListView"; }
        }

        #endregion
	}
}
