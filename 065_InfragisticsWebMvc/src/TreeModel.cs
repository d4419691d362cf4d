/*
 * Holds every option of a tree as values under camel-case keys and turns a server-side data source
 * into plain node dictionaries for the client. DataBind walks DataSource with Bindings through
 * TransformData, keeps the result in DataView and writes its serialized JSON under the
 * "dataSource" key. GetData serves one load-on-demand request: it rebuilds Bindings from text,
 * forces LoadOnDemand on, narrows DataSource to the children a path names, and returns DataView.
 * Once DataView is set, neither DataBind overload replaces it.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System;
    using System.Collections.Generic;
    using Infragistics.Web.Mvc.Framework;
    using System.Collections;
    using System.Web;
    using System.Web.Mvc;
    using System.Linq;
    using System.Reflection;
    using System.Web.Script.Serialization;
    #endregion

    public class TreeModel : LocalizationBaseModel
    {
        #region Constructors
        public TreeModel()
            : base()
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Plain auto-properties that are not stored under keys. TreeRenderer uses ID for the
        /// container and the script selector, and HtmlAttributes for the container element.
        /// </summary>
        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        public CheckboxMode? CheckboxMode
        {
            get { return GetStringEnum<CheckboxMode>("checkboxMode");}
            set { SetStringEnum<CheckboxMode>("checkboxMode", value);}
        }

        public bool? SingleBranchExpand
        {
            get { return GetBool("singleBranchExpand"); }
            set { SetBool("singleBranchExpand", value); }
        }

        public int? AnimationDuration
        {
            get { return GetInt("animationDuration"); }
            set { SetValue<int?>("animationDuration", value);}
        }

        public string ParentNodeImageUrl
        {
            get { return GetString("parentNodeImageUrl"); }
            set { SetString("parentNodeImageUrl", value); }
        }

        public string ParentNodeImageClass
        {
            get { return GetString("parentNodeImageClass"); }
            set { SetString("parentNodeImageClass", value); }
        }

        public string ParentNodeImageTooltip
        {
            get { return GetString("parentNodeImageTooltip"); }
            set { SetString("parentNodeImageTooltip", value); }
        }

        public string LeafNodeImageUrl
        {
            get { return GetString("leafNodeImageUrl"); }
            set { SetString("leafNodeImageUrl", value); }
        }

        public string LeafNodeImageClass
        {
            get { return GetString("leafNodeImageClass"); }
            set { SetString("leafNodeImageClass", value); }
        }

        public string LeafNodeImageTooltip
        {
            get { return GetString("leafNodeImageTooltip"); }
            set { SetString("leafNodeImageTooltip", value); }
        }

        public bool? HotTracking
        {
            get { return GetBool("hotTracking"); }
            set { SetBool("hotTracking", value); }
        }

        /// <summary>
        /// Accepts any object, but DataBind later needs an IQueryable, an IEnumerable or null; any
        /// other type makes it throw.
        /// </summary>
        public object DataSource
        {
            get { return GetValue<object>("dataSource"); }
            set { SetValue<object>("dataSource", value); }
        }

        public string DataSourceUrl
        {
            get { return GetString("dataSourceUrl"); }
            set { SetString("dataSourceUrl", value); }
        }

        public string DataSourceType
        {
            get { return GetString("dataSourceType"); }
            set { SetString("dataSourceType", value); }
        }

        public string ResponseDataKey
        {
            get { return GetString("responseDataKey"); }
            set { SetString("responseDataKey", value); }
        }

        public string ResponseDataType
        {
            get { return GetString("responseDataType"); }
            set { SetString("responseDataType", value); }
        }

        public char? PathSeparator
        {
            get { return GetChar("pathSeparator"); }
            set { SetChar("pathSeparator", value); }
        }

        /// <summary>
        /// When true, TransformData puts an empty placeholder object where child lists would go
        /// instead of recursing; GetData sets it to true before binding.
        /// </summary>
        public bool? LoadOnDemand
        {
            get { return GetBool("loadOnDemand"); }
            set { SetBool("loadOnDemand", value); }
        }

        public int? InitialExpandDepth
        {
            get { return GetInt("initialExpandDepth"); }
            set { SetInt("initialExpandDepth", value); }
        }

        public TreeBindings Bindings
        {
            // Created on first use: the wrappers fill the model's own object in place.
            get
            {
                TreeBindings value = GetModel<TreeBindings>("bindings");
                if (value == null)
                    SetModel<TreeBindings>("bindings", value = new TreeBindings());
                return value;
            }
            set { SetModel<TreeBindings>("bindings", value); }
        }

        public string DefaultNodeTarget
        {
            get { return GetString("defaultNodeTarget"); }
            set { SetString("defaultNodeTarget", value); }
        }

        public bool? DragAndDrop
        {
            get { return GetBool("dragAndDrop"); }
            set { SetBool("dragAndDrop", value); }
        }

        public string UpdateUrl
        {
            get { return GetString("updateUrl"); }
            set { SetString("updateUrl", value); }
        }

        public TreeDragAndDropSettings DragAndDropSettings
        {
            // Created on first use: the wrappers fill the model's own object in place.
            get
            {
                TreeDragAndDropSettings value = GetModel<TreeDragAndDropSettings>("dragAndDropSettings");
                if (value == null)
                    SetModel<TreeDragAndDropSettings>("dragAndDropSettings", value = new TreeDragAndDropSettings());
                return value;
            }
            set { SetModel<TreeDragAndDropSettings>("dragAndDropSettings", value); }
        }

        /// <summary>
        /// Result of the last bind, kept outside the keyed values. Both DataBind overloads fill it
        /// only while it is still null, so it acts as a cache.
        /// </summary>
        public LargeJsonResult DataView { get; set; }

        #endregion

		#region Public Methods

        /// <summary>
        /// Binds DataSource for the initial render. The source becomes an IQueryable, and
        /// TransformData turns it into node dictionaries from the root Bindings at depth 0. The
        /// JSON text of the result is then stored as a script literal under "dataSource", the same
        /// key the DataSource property uses.
        /// </summary>
        public void DataBind()
        {
            object enumerable;
            IQueryable queryable;
            // IQueryable is tested first because every IQueryable is also an IEnumerable. A null
            // source returns with nothing serialized, and any other type throws.
            if (this.DataSource is IQueryable)
                queryable = this.DataSource as IQueryable;
            else if (this.DataSource is IEnumerable)
                queryable = ((IEnumerable) this.DataSource).AsQueryable();
            else if (this.DataSource == null)
                return;
            else
                throw new Exception("The supplied DataSource must be of type IEnumerable or IQueryable");
            List<object> list = this.TransformData(queryable, this.Bindings, 0);
            // If DataView was set earlier, it keeps its Data, and that Data, not the list just
            // built, is what gets serialized below.
            if (this.DataView == null)
            {
                this.DataView = new LargeJsonResult();
                this.DataView.Data = list;
                enumerable = list;
            }
            else
                enumerable = this.DataView.Data;
            if (enumerable != null)
            {
                // Setting MaxJsonLength to int.MaxValue lifts the serializer's size cap for large
                // trees. RecursionLimit 100 bounds how deep the nested lists and dictionaries may
                // go before the serializer throws.
                JavaScriptSerializer scriptSerializer = new JavaScriptSerializer()
                {
                    MaxJsonLength = int.MaxValue,
                    RecursionLimit = 100
                };
                this.SetJSLiteral("dataSource", scriptSerializer.Serialize(enumerable));
            }
            else
                this.SetJSLiteral("dataSource", "null");
        }

        public void DataBind(string path)
        {
            string key = (string)null;
            if (path != null)
            {
                // The path needs at least two '/' segments and a ':' in the first, or the array
                // reads below throw IndexOutOfRangeException. Only the first colon splits the
                // pair: "ID:5:6" keeps the value "5".
                string[] strArray1 = path.Split('/');
                KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>();
                string[] strArray2 = strArray1[0].Split(':');
                string selector = key = strArray1[1].TrimStart('@');
                keyValuePair = new KeyValuePair<string, string>(strArray2[0], strArray2[1]);
                // A plain IEnumerable is wrapped as an IQueryable, as in DataBind().
                IQueryable queryable = ((IEnumerable)this.DataSource).AsQueryable();
                // Starts as the path's string value; the loop below may convert it to the
                // property's type so that the comparison in the filter matches.
                object[] values = new object[1]
                {
                    (object) keyValuePair.Value
                };
                // Only the first item is inspected, whatever happens inside the loop. It supplies
                // the runtime type the value is converted to; for example, "5" becomes the int 5
                // when ID holds an int.
                foreach (object obj in queryable)
                {
                    PropertyInfo property = obj.GetType().GetProperty(keyValuePair.Key);
                    if (property != (PropertyInfo)null)
                    {
                        // A null property value or a failed conversion throws here, the exception
                        // is swallowed, and the value stays the original string.
                        try
                        {
                            Type type = property.GetValue(obj, (object[])null).GetType();
                            values[0] = Convert.ChangeType(values[0], type);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                // Filters the source through FilteringExtensions with the predicate text "Key=@0"
                // bound to the converted value, then projects each match to the selector property.
                queryable = FilteringExtensions.Select(FilteringExtensions.Where(queryable, keyValuePair.Key + "=@0", values), selector, new object[0]);
                List<object> children = new List<object>();
                // Each projected value is walked as a collection and its non-null entries are
                // gathered, so the children of several matching parents end up in one flat list.
                foreach (object parent in queryable)
                {
                    foreach (object child in parent as IEnumerable)
                    {
                        if (child != null)
                            children.Add(child);
                    }
                }
                this.DataSource = children.AsQueryable();
            }
            if (this.DataView == null)
            {
                // AllowGet lets the JsonResult answer GET requests, which ASP.NET MVC refuses for
                // JSON by default.
                this.DataView = new LargeJsonResult()
                {
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
                IQueryable queryable;
                // A plain IEnumerable, the children list included, is wrapped as an IQueryable.
                // Any other type throws, and the message names the path's key, which is null when
                // no path was given.
                if (this.DataSource is IEnumerable)
                    queryable = ((IEnumerable)this.DataSource).AsQueryable();
                else if (this.DataSource is IQueryable)
                    queryable = this.DataSource as IQueryable;
                else
                    throw new Exception("The supplied DataSource for key: " + key + " must be of type IEnumerable or IQueryable");
                List<object> list = this.TransformData(queryable, this.Bindings, 0);
                this.DataView.Data = (object)list;
            }
        }

        /// <summary>
        /// Serves one load-on-demand request, and the steps must run in this order. First the
        /// binding text rebuilds Bindings. Then LoadOnDemand is forced on so TransformData emits
        /// placeholders rather than recursing. Only then does DataBind(path) narrow and transform
        /// the data. A DataView that already exists is returned as it stands.
        /// </summary>
        public JsonResult GetData(string path, string binding)
        {
            this.PopulateBinding(binding);
            this.LoadOnDemand = new bool?(true);
            this.DataBind(path);
            return (JsonResult)this.DataView;
        }

        #endregion

		#region Private Methods

        /// <summary>
        /// Converts each item of one level into a dictionary that holds just the properties the
        /// bindings name, read by reflection. With TextKey "Name" and ChildDataProperty "Items", an
        /// item {Name "A", Items [x]} becomes {"Name": "A", "Items": [node for x]}. A property the
        /// item lacks is left out, and so is a child collection that is null.
        /// </summary>
        private List<object> TransformData(IQueryable queryable, TreeBindings binding, int depth)
        {
            // Only these eight binding names are collected, in this order. A name bound twice is
            // looked up twice, and the second write lands on the same dictionary entry.
            List<string> keys = new List<string>();
            if (binding.TextKey != null)
                keys.Add(binding.TextKey);
            if (binding.ValueKey != null)
                keys.Add(binding.ValueKey);
            if (binding.CheckedKey != null)
                keys.Add(binding.CheckedKey);
            if (binding.ExpandedKey != null)
                keys.Add(binding.ExpandedKey);
            if (binding.ImageUrlKey != null)
                keys.Add(binding.ImageUrlKey);
            if (binding.NavigateUrlKey != null)
                keys.Add(binding.NavigateUrlKey);
            if (binding.PrimaryKey != null)
                keys.Add(binding.PrimaryKey);
            if (binding.ChildDataProperty != null)
                keys.Add(binding.ChildDataProperty);
            Type type = null;
            List<object> nodes = new List<object>();
            foreach (object item in queryable)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                // The type is read for each item, so items of different classes in one level each
                // resolve their own properties.
                type = item.GetType();
                foreach (string name in keys)
                {
                    if (name == binding.ChildDataProperty)
                    {
                        PropertyInfo property = type.GetProperty(name);
                        if (property != null)
                        {
                            object childData = property.GetValue(item, null);
                            if (childData != null)
                            {
                                IQueryable childQueryable;
                                // Both tests accept an IQueryable, since it is also an
                                // IEnumerable; a child value of any other type throws, naming the
                                // property.
                                if (childData is IEnumerable)
                                    childQueryable = ((IEnumerable)childData).AsQueryable();
                                else if (childData is IQueryable)
                                    childQueryable = (IQueryable)childData;
                                else
                                    throw new Exception("The supplied DataSource for key: " + name + " must be of type IEnumerable or IQueryable");
                                // Recursion happens only when LoadOnDemand is unset or false.
                                // Children use the nested bindings when those have a TextKey, and
                                // otherwise this level's bindings again, so one binding set can
                                // serve a tree of any depth. Reading binding.Bindings creates an
                                // empty nested set if none exists.
                                if (!this.LoadOnDemand.HasValue || !this.LoadOnDemand.Value)
                                    dictionary[name] = this.TransformData(childQueryable, binding.Bindings.TextKey == null ? binding : binding.Bindings, depth + 1);
                                else
                                    dictionary[name] = new object();
                            }
                        }
                    }
                    else
                    {
                        PropertyInfo property = type.GetProperty(name);
                        if (property != null)
                            dictionary[name] = property.GetValue(item, null);
                    }
                }
                nodes.Add(dictionary);
            }
            return nodes;
        }

        /// <summary>
        /// Rebuilds Bindings from text such as "textKey:Name,childDataProperty:Items": the pairs
        /// split on ',' and then ':', and any earlier bindings, nested ones included, are
        /// discarded. Names other than the eight listed are ignored. A listed name with no ':'
        /// throws IndexOutOfRangeException, and a null string throws on Split. Only the first level
        /// is filled, so TransformData treats children with these same bindings.
        /// </summary>
        private void PopulateBinding(string binding)
        {
            this.Bindings = new TreeBindings();
            foreach (string str in binding.Split(','))
            {
                string[] strArray = str.Split(':');
                switch (strArray[0])
                {
                    case "textKey":
                        this.Bindings.TextKey = strArray[1];
                        continue;
                    case "valueKey":
                        this.Bindings.ValueKey = strArray[1];
                        continue;
                    case "checkedKey":
                        this.Bindings.CheckedKey = strArray[1];
                        continue;
                    case "expandedKey":
                        this.Bindings.ExpandedKey = strArray[1];
                        continue;
                    case "imageUrlKey":
                        this.Bindings.ImageUrlKey = strArray[1];
                        continue;
                    case "navigateUrlKey":
                        this.Bindings.NavigateUrlKey = strArray[1];
                        continue;
                    case "primaryKey":
                        this.Bindings.PrimaryKey = strArray[1];
                        continue;
                    case "childDataProperty":
                        this.Bindings.ChildDataProperty = strArray[1];
                        continue;
                    default:
                        continue;
                }
            }
        }
		#endregion
    }
}
