/*
 * Defines list view sorting. Fluent wrappers and builders produce ListViewSortedField and
 * SortingPreset objects, which ListViewSorting stores as options. At request time,
 * ListViewSorting.TransformDataSource can first generate one preset per binding. It then orders
 * the data source by sort expressions from the query string or, for local sorting of the top-level
 * list, by SortState. The divider template is taken out of the HTML attributes and rendered as an
 * li through ITemplateFeature.RenderTemplates, and the serialized JSON always carries
 * autoGenerateSortPresets as false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary> 
    /// Provides a fluent API for defining a <see cref="ListViewSortedField"/> List to be added to a <see cref="SortingPresetWrapper"/>
    /// </summary>
    public class ListViewSortedFieldWrapper
    {
        /// <summary>
        /// The wrapper owns one field object, and SortedField returns that same object, so changes
        /// made through the wrapper after the object was handed out still apply.
        /// </summary>
        private ListViewSortedField s = new ListViewSortedField();

        /// <summary> 
        /// Defines the field name by which to sort.
        /// </summary>
        public ListViewSortedFieldWrapper FieldName(string fieldName)
        {
            this.s.FieldName = fieldName;
            return this;
        }
        /// <summary> 
        /// Defines the sorting order some data.
        /// </summary>
        public ListViewSortedFieldWrapper Direction(SortMode direction)
        {
            this.s.Direction = direction;
            return this;
        }

        /// <summary> 
        /// Gets the <see cref="ListViewSortedField"/> Defined by this wrapper.
        /// </summary>
        public ListViewSortedField SortedField { get { return this.s; } }
    }

    public class ListViewSortedField : ListViewDataExpression
    {
        /// <summary>
        /// Stored as "asc" or "desc", and setting None removes the value. Reading maps "asc" to
        /// Ascending and any other stored string to Descending, so only an unset value reads as
        /// None.
        /// </summary>
        public SortMode Direction
        {
            get
            {
                if (GetString("direction") != null)
                {
                    return GetString("direction") == "asc" ? SortMode.Ascending : SortMode.Descending;
                }

                return SortMode.None;
            }

            set
            {
                if (value == SortMode.None)
                {
                    SetString("direction", null);
                }
                else
                {
                    SetString("direction", value == SortMode.Ascending ? "asc" : "desc");
                }
            }
        }
    }

    /// <summary> 
    /// Provides a fluent API for defining a <see cref="ListViewSortedField"/> List to be added to a <see cref="SortingPresetWrapper"/>
    /// </summary>
    public class SortingSortedFieldsBuilder<T> : ICollection<ListViewSortedField> where T : class
    {
        /// <summary>
        /// Each builder starts empty; the SortedFields methods of the wrappers take this list as
        /// their result.
        /// </summary>
        private List<ListViewSortedField> sortedFields = new List<ListViewSortedField>();

        /// <summary> 
        /// Defines a sort preset.
        /// </summary>
        public ListViewSortedFieldWrapper SortedField()
        {
            // The field is added before the caller configures it, so later fluent calls on the
            // returned wrapper still change the listed entry. An entry left unconfigured keeps a
            // null name and Direction None.
            ListViewSortedFieldWrapper s = new ListViewSortedFieldWrapper();
            this.sortedFields.Add(s.SortedField);
            return s;
        }

        /// <summary> 
        /// Defines a sort preset.
        /// </summary>
        public ListViewSortedFieldWrapper SortedFieldFor<TProperty>(Expression<Func<T, TProperty>> propSpec, SortMode direction)
        {
            // The name is the last member in the lambda body: p => p.Price gives "Price", and p =>
            // p.Supplier.Name gives just "Name". The body must be a member access; any other body
            // leaves memberExpression null.
            MemberExpression memberExpression = propSpec.Body as MemberExpression;
            string expression = memberExpression.Member.Name;

            ListViewSortedFieldWrapper s = new ListViewSortedFieldWrapper();
            s.SortedField.FieldName = expression;
            s.SortedField.Direction = direction;
            
            this.sortedFields.Add(s.SortedField);
            return s;
        }

        public List<ListViewSortedField> SortedFields { get { return this.sortedFields; } }

        /// <summary>
        /// The ICollection members below pass straight to the inner list and are implemented
        /// explicitly, so Add, Remove and the rest can only be reached through the interface.
        /// </summary>
        public IEnumerator<ListViewSortedField> GetEnumerator()
        {
            return this.sortedFields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.sortedFields.GetEnumerator();
        }

        void ICollection<ListViewSortedField>.Add(ListViewSortedField s)
        {
            this.sortedFields.Add(s);
        }

        void ICollection<ListViewSortedField>.Clear()
        {
            this.sortedFields.Clear();
        }

        bool ICollection<ListViewSortedField>.Remove(ListViewSortedField s)
        {
            return this.sortedFields.Remove(s);
        }

        bool ICollection<ListViewSortedField>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<ListViewSortedField>.Count
        {
            get { return this.sortedFields.Count; }
        }

        bool ICollection<ListViewSortedField>.Contains(ListViewSortedField s)
        {
            return this.sortedFields.Contains(s);
        }

        void ICollection<ListViewSortedField>.CopyTo(ListViewSortedField[] array, int arrayIndex)
        {
            this.sortedFields.CopyTo(array, arrayIndex);
        }
    }

    /// <summary> 
    /// Provides a fluent API for defining a <see cref="SortingPreset"/> List to be added to a <see cref="ListViewSortingWrapper"/>
    /// </summary>
    public class SortingPresetBuilder<T> : ICollection<SortingPreset> where T : class
    {
        private List<SortingPreset> presets = new List<SortingPreset>();

        /// <summary> 
        /// Defines a sort preset.
        /// </summary>
        public SortingPresetWrapper<T> Preset()
        {
            // Follows the same add-first pattern as SortingSortedFieldsBuilder.SortedField: the
            // preset is listed before the caller configures it.
            SortingPresetWrapper<T> s = new SortingPresetWrapper<T>();
            this.presets.Add(s.Preset);
            return s;
        }

        public List<SortingPreset> Presets { get { return this.presets; } }

        public IEnumerator<SortingPreset> GetEnumerator()
        {
            return this.presets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.presets.GetEnumerator();
        }

        void ICollection<SortingPreset>.Add(SortingPreset s)
        {
            this.presets.Add(s);
        }

        void ICollection<SortingPreset>.Clear()
        {
            this.presets.Clear();
        }

        bool ICollection<SortingPreset>.Remove(SortingPreset s)
        {
            return this.presets.Remove(s);
        }

        bool ICollection<SortingPreset>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<SortingPreset>.Count
        {
            get { return this.presets.Count; }
        }

        bool ICollection<SortingPreset>.Contains(SortingPreset s)
        {
            return this.presets.Contains(s);
        }

        void ICollection<SortingPreset>.CopyTo(SortingPreset[] array, int arrayIndex)
        {
            this.presets.CopyTo(array, arrayIndex);
        }
    }

    /// <summary> 
    /// Provides a fluent API for defining a <see cref="SortingPreset"/>
    /// </summary>
    public class SortingPresetWrapper<T> where T : class
    {
        private SortingPreset s = new SortingPreset();

        /// <summary>
        /// Returns the same preset object that SortingPresetBuilder.Preset already put in its list.
        /// </summary>
        public SortingPreset Preset { get { return this.s; } }

        public SortingPresetWrapper<T> ShowGrouping(bool showGrouping)
        {
            this.s.ShowGrouping = showGrouping;
            return this;
        }

        public SortingPresetWrapper<T> GroupComparerFunction(string groupComparerFunction)
        {
            this.s.GroupComparerFunction = groupComparerFunction;
            return this;
        }

        public SortingPresetWrapper<T> GroupNameFunction(string groupNameFunction)
        {
            this.s.GroupNameFunction = groupNameFunction;
            return this;
        }

        public SortingPresetWrapper<T> Text(string text)
        {
            this.s.Text = text;
            return this;
        }

        /// <summary>
        /// Runs the callback on a fresh builder, then replaces the preset's SortedFields wholesale,
        /// so calling this twice keeps only the second list.
        /// </summary>
        public SortingPresetWrapper<T> SortedFields(Action<SortingSortedFieldsBuilder<T>> fieldsBuilder)
        {
            SortingSortedFieldsBuilder<T> sortedFieldsBuilder = new SortingSortedFieldsBuilder<T>();
            fieldsBuilder(sortedFieldsBuilder);

            this.s.SortedFields = sortedFieldsBuilder.SortedFields;
            return this;
        }
    }

    /// <summary>
    /// Holds per-preset grouping options that ListViewSorting also exposes, plus the ordered fields
    /// the preset sorts by. BuildInitialExpressions reads those fields when SortState selects this
    /// preset by index.
    /// </summary>
    public class SortingPreset : Preset
    {
        public bool? ShowGrouping
        {
            get
            {
                return GetBool("showGrouping");
            }
            set
            {
                SetBool("showGrouping", value);
            }
        }

        public string GroupComparerFunction
        {
            get
            {
                return GetString("groupComparerFunction");
            }
            set
            {
                SetString("groupComparerFunction", value);
            }
        }

        public string GroupNameFunction
        {
            get
            {
                return GetString("groupNameFunction");
            }
            set
            {
                SetString("groupNameFunction", value);
            }
        }

        public List<ListViewSortedField> SortedFields
        {
            get
            {
                return GetIEnumerable<List<ListViewSortedField>>("sortedFields");
            }
            set
            {
                SetIEnumerable<List<ListViewSortedField>>("sortedFields", value);
            }
        }
    }

    /// <summary> 
    /// Provides a fluent API for defining a <see cref="ListViewSorting"/>
    /// </summary>
    public class ListViewSortingWrapper<T> where T : class
    {
        private ListViewSorting s = new ListViewSorting();

        /// <summary> 
        /// Defines the sorting presets.
        /// </summary>
        public ListViewSortingWrapper<T> Presets(Action<SortingPresetBuilder<T>> builder)
        {
            // Replaces the whole Presets list, including the empty one the ListViewSorting
            // constructor created. A preset added here stops auto-generation for the binding that
            // matches its first field name.
            SortingPresetBuilder<T> b = new SortingPresetBuilder<T>();
            builder(b);

            this.s.Presets = b.Presets;
            return this;
        }

        /// <summary> 
        /// Defines the sorting type.
        /// </summary>
        public ListViewSortingWrapper<T> Type(OpType type)
        {
            this.s.Type = type;
            return this;
        }

        /// <summary> 
        /// Defines whether sorting should be case sensitive.
        /// </summary>
        public ListViewSortingWrapper<T> CaseSensitive(bool caseSensitive)
        {
            this.s.CaseSensitive = caseSensitive;
            return this;
        }

        /// <summary> 
        /// Defines the query key in the URL that should be used for pages when local type is present.
        /// </summary>
        public ListViewSortingWrapper<T> SortUrlKey(string sortUrlKey)
        {
            s.SortUrlKey = sortUrlKey;
            return this;
        }

        /// <summary> 
        /// Defines the query key value that should be used for ascending sort when local type is present.
        /// </summary>
        public ListViewSortingWrapper<T> SortUrlAscValueKey(string sortUrlKeyAscValue)
        {
            s.SortUrlKeyAscValue = sortUrlKeyAscValue;
            return this;
        }
        
        /// <summary> 
        /// Defines the query key value that should be used for descending sort when local type is present.
        /// </summary>
        public ListViewSortingWrapper<T> SortUrlKeyDescValue(string sortUrlKeyDescValue)
        {
            s.SortUrlKeyDescValue = sortUrlKeyDescValue;
            return this;
        }

        /// <summary> 
        /// Defines the sort state.
        /// </summary>
        public ListViewSortingWrapper<T> SortState(string sortState)
        {
            this.s.SortState = sortState;
            return this;
        }

        public ListViewSortingWrapper<T> AutoGenerateSortPresets(bool autoGenerateSortPresets)
        {
            this.s.AutoGenerateSortPresets = autoGenerateSortPresets;
            return this;
        }

        /// <summary> 
        /// Defines whether grouping should be shown in sorting presets.
        /// </summary>
        public ListViewSortingWrapper<T> ShowGrouping(bool showGrouping)
        {
            this.s.ShowGrouping = showGrouping;
            return this;
        }

        /// <summary> 
        /// Defines the divider grouping comparer function.
        /// </summary>
        public ListViewSortingWrapper<T> GroupComparerFunction(string groupComparerFunction)
        {
            this.s.GroupComparerFunction = groupComparerFunction;
            return this;
        }

        /// <summary> 
        /// Defines the divider text to display when grouping dividers for sorting is present.
        /// </summary>
        public ListViewSortingWrapper<T> GroupNameFunction(string groupNameFunction)
        {
            this.s.GroupNameFunction = groupNameFunction;
            return this;
        }

        /// <summary> 
        /// Defines the template to render when sorting groups are rendered.
        /// </summary>
        public ListViewSortingWrapper<T> DividerTemplate(string dividerTemplate)
        {
            this.s.DividerTemplate = dividerTemplate;
            return this;
        }
        /// <summary> 
        /// Defines the string to display as a label for custom sorting. This is boject to globalization.
        /// </summary>
        public ListViewSortingWrapper<T> SortPresetsLabel(string sortPresetsLabel)
        {
            this.s.SortPresetsLabel = sortPresetsLabel;
            return this;
        }

        /// <summary>
        /// Replaces SortedFields, which BuildInitialExpressions uses when SortState is null or
        /// "default".
        /// </summary>
        public ListViewSortingWrapper<T> SortedFields(Action<SortingSortedFieldsBuilder<T>> fieldsBuilder)
        {
            SortingSortedFieldsBuilder<T> sortedFieldsBuilder = new SortingSortedFieldsBuilder<T>();
            fieldsBuilder(sortedFieldsBuilder);

            this.s.SortedFields = sortedFieldsBuilder.SortedFields;
            return this;
        }

        /// <summary> 
        /// Gets the <see cref="ListViewSorting"/> Defined by this wrapper.
        /// </summary>
        public ListViewSorting Sorting { get { return this.s; } }
    }

    public class ListViewSorting : ListViewFeature, ITemplateFeature
    {
        /// <summary>
        /// Keeps the divider template outside the option store, because HtmlFromModelStore removes
        /// the store entry while RenderTemplates still needs the text. Both the DividerTemplate
        /// setter and HtmlFromModelStore fill it.
        /// </summary>
        private string _dividerTemlate;

        public const string DEFAULT_SORT_KEY = "sort";
        public const string DEFAULT_ASC_KEY = "asc";
        public const string DEFAULT_DESC_KEY = "desc";

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ListViewSorting class.
		/// </summary>
		public ListViewSorting()
		{
            // The empty Presets list lets GeneratePresets search and add without a null check, and
            // auto-generation stays on unless a caller turns it off.
            SortUrlKey = DEFAULT_SORT_KEY;
            SortUrlKeyAscValue = DEFAULT_ASC_KEY;
            SortUrlKeyDescValue = DEFAULT_DESC_KEY;

            Presets = new List<SortingPreset>();
            AutoGenerateSortPresets = true;
            
            SetString("name", "Sorting");
        }

		#endregion

		#region Public Properties

        /// <summary>
        /// Returns the "Sorting" name set in the constructor, which ListViewRenderer.Resource
        /// appends to the resource name.
        /// </summary>
        public override string Name
        {
            get { return GetString("name"); }
        }

		/// <summary>
		/// Stored in lowercase and parsed case-insensitively, as in ListViewLoadOnDemand.Type; only
		/// Local enables the initial sort taken from SortState.
		/// </summary>
		public OpType? Type
        {
            get 
            {
                if (GetString("type") != null)
                {
                    return (OpType)Enum.Parse(typeof(OpType), GetString("type"), true);
                }

                return null;
            }

            set
            {
                SetString("type", value == null ? null : value.ToString().ToLower());
            }
        }

        public bool? CaseSensitive
        {
            get
            {
                return GetBool("caseSensitive");
            }
            set
            {
                SetBool("caseSensitive", value);
            }
        }

        /// <summary>
        /// Holds null, "default" in any casing, or a zero-based index into Presets;
        /// BuildInitialExpressions interprets it.
        /// </summary>
        public string SortState
        {
            get
            {
                return GetString("sortState");
            }
            set
            {
                SetString("sortState", value);
            }
        }

        public bool? AutoGenerateSortPresets
        {
            get
            {
                return GetBool("autoGenerateSortPresets");
            }
            set
            {
                SetBool("autoGenerateSortPresets", value);
            }
        }

        public bool? ShowGrouping
        {
            get
            {
                return GetBool("showGrouping");
            }
            set
            {
                SetBool("showGrouping", value);
            }
        }

        public string GroupComparerFunction
        {
            get
            {
                return GetString("groupComparerFunction");
            }
            set
            {
                SetString("groupComparerFunction", value);
            }
        }

        public string GroupNameFunction
        {
            get
            {
                return GetString("groupNameFunction");
            }
            set
            {
                SetString("groupNameFunction", value);
            }
        }

        public string DividerTemplate
        {
            get
            {
                return GetString("dividerTemplate");
            }
            set
            {
                SetString("dividerTemplate", value);
                this._dividerTemlate = value;
            }
        }

        /// <summary> 
        /// Key that replaces sort query param in case that data is requested from server
        /// <para>It supports format: &lt;sortUrlKey&gt;:&lt;modeUrlKeys&gt;:&lt;modeUrlKeysValue&gt;</para>
        /// </summary>
        public string SortUrlKey
        {
            get
            {
                return GetString("sortUrlKey");
            }
            set
            {
                SetString("sortUrlKey", value);
            }
        }

        /// <summary> 
        /// value of Ascending sortUrlKey
        /// </summary> 
        public string SortUrlKeyAscValue
        {
            get
            {
                return GetString("sortUrlKeyAscValue");
            }
            set
            {
                SetString("sortUrlKeyAscValue", value);
            }
        }

        /// <summary> 
        /// value of Descending sortUrlKey
        /// </summary> 
        public string SortUrlKeyDescValue
        {
            get
            {
                return GetString("sortUrlKeyDescValue");
            }
            set
            {
                SetString("sortUrlKeyDescValue", value);
            }
        }

        public string SortPresetsLabel
        {
            get
            {
                return GetString("sortPresetsLabel");
            }
            set
            {
                SetString("sortPresetsLabel", value);
            }
        }

        public List<SortingPreset> Presets
        {
            get
            {
                return GetIEnumerable<List<SortingPreset>>("presets");
            }
            set
            {
                SetIEnumerable<List<SortingPreset>>("presets", value);
            }
        }

        public List<ListViewSortedField> SortedFields
        {
            get
            {
                return GetIEnumerable<List<ListViewSortedField>>("sortedFields");
            }
            set
            {
                SetIEnumerable<List<ListViewSortedField>>("sortedFields", value);
            }
        }
        #endregion

		#region Private Methods

        /// <summary>
        /// Forces autoGenerateSortPresets to false in the serialized options, whatever the property
        /// holds. The indexer is used when the key exists because Add would throw on a duplicate
        /// key. The dictionary passed in is changed as well.
        /// </summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            if (store.ContainsKey("autoGenerateSortPresets"))
			{
				store["autoGenerateSortPresets"] = false;
			} 
			else
			{
				store.Add("autoGenerateSortPresets", false);
			}
            return base.JsonFromModelStore(store);
        }

        #endregion


        /// <summary>
        /// Treats an unset option as false. The constructor sets it to true, so it is false only
        /// when a caller turns it off or sets it to null.
        /// </summary>
        private bool AutoGenerateSortPresetsResolved
        {
            get
            {
                if (!AutoGenerateSortPresets.HasValue)
                {
                    return false;
                }
                return AutoGenerateSortPresets.Value;
            }
        }

        /// <summary>
        /// Adds a preset for each binding key that no existing preset starts with. For example,
        /// bindings Name and Price, with an existing preset whose first field is Price, add only a
        /// "Name" preset. Generated fields have Direction None, so choosing such a preset through
        /// SortState adds no initial sort.
        /// </summary>
        private void GeneratePresets(IListViewModel listView)
        {
            foreach (string key in listView.Bindings.AllKeys)
            {
                // A preset without a SortedFields list never matches.
                SortingPreset preset = this.Presets.Find(p => p.SortedFields != null && p.SortedFields.Count > 0 && p.SortedFields[0].FieldName == key);

                if (preset == null)
                {
                    preset = new SortingPreset
                    {
                        Text = key,
                        SortedFields = new List<ListViewSortedField>(),
                    };

                    // Index 0 is the entry the Find above matches on, so later searches of this
                    // list find this preset for this key.
                    preset.SortedFields.Add(new ListViewSortedField());
                    preset.SortedFields[0].FieldName = key;

                    this.Presets.Add(preset);
                }
            }
        }

        public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out IQueryable queryable)
        {
            List<SortExpression> expressions = new List<SortExpression>();
            List<SortExpression> initialExpressions = new List<SortExpression>();

            // Runs before the layout check below, so presets are generated even for requests that
            // leave this list unsorted.
            if (AutoGenerateSortPresetsResolved)
            {
                GeneratePresets(listView);
            }

            string layoutKey = queryString["layout"];

            // A child layout passes through unsorted unless the "layout" parameter names its Key;
            // a top-level list is sorted whatever that parameter holds.
            if ((layoutKey == null && listView is IListViewChildLayoutModel) ||
                (layoutKey != null && listView is IListViewChildLayoutModel && layoutKey != ((IListViewChildLayoutModel)listView).Key))
            {
                queryable = (IQueryable)listView.DataSource;
                return;
            }

            // Sort terms found in the query string under SortUrlKey become expressions; none are
            // added when the key is absent.
            SortingExtensions.BuildExpressions(expressions, queryString, SortUrlKey);

            // The initial sort from SortState applies only to a request without a layout parameter
            // on a Local list.
            if (layoutKey == null && this.Type == OpType.Local)
            {
                BuildInitialExpressions(initialExpressions);
            }

            // A sort requested in the query string wins over the initial sort; with neither, the
            // source is returned in its original order.
            if (expressions.Count > 0)
            {
                queryable = SortingExtensions.OrderBy((IQueryable)listView.DataSource, expressions);
                return;
            }
            else if (initialExpressions.Count > 0)
            {
                queryable = SortingExtensions.OrderBy((IQueryable)listView.DataSource, initialExpressions);
                return;
            }

            queryable = (IQueryable)listView.DataSource;
        }

        /// <summary>
        /// Takes fields from SortedFields when SortState is null or "default", and otherwise from
        /// the preset at the index SortState names. For example, "1" with three presets uses
        /// Presets[1]. A non-numeric or out-of-range state leaves the list empty, so nothing is
        /// sorted.
        /// </summary>
        private void BuildInitialExpressions(List<SortExpression> expressions)
        {
            List<ListViewSortedField> fields = new List<ListViewSortedField>();

            if (this.SortState == null || this.SortState.ToLower() == "default")
            {
                // SortedFields is null when never set, which then gives no initial sort.
                fields = this.SortedFields ?? new List<ListViewSortedField>();
            }
            else
            {
                // TryParse overwrites the -1, and the bounds check rejects negative and too-large
                // indexes before Presets is indexed.
                int preset = -1;
                if (int.TryParse(this.SortState, out preset) && preset >= 0 && preset < Presets.Count)
                {
                    fields = this.Presets[preset].SortedFields;
                }
            }

            foreach (ListViewSortedField field in fields) 
            {
                // Fields with Direction None are skipped; the rest keep their order and are
                // combined with "AND".
                if (field.Direction != SortMode.None)
                {
                    SortExpression expr = new SortExpression();
                    expr.Key = field.FieldName;
                    expr.Logic = "AND";
                    expr.Mode = field.Direction;
                    expressions.Add(expr);
                }
            }
        }

        /// <summary>
        /// Takes the divider template out of the attribute store, so it is emitted as an li by
        /// RenderTemplates rather than as an HTML attribute.
        /// </summary>
        protected override IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
        {
            if (!string.IsNullOrEmpty(DividerTemplate))
            {
                _dividerTemlate = DividerTemplate;

                store.Remove("dividerTemplate");
            }

            return base.HtmlFromModelStore(key, store);
        }

        /// <summary>
        /// Appends an li with the dividerTemplate role after the list's item and details templates;
        /// nothing is added when no template was set.
        /// </summary>
        void ITemplateFeature.RenderTemplates(TagBuilder ul)
        {
            if (!string.IsNullOrEmpty(_dividerTemlate))
            {
                TagBuilder sortTemplate = new TagBuilder("li");
                sortTemplate.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", "dividerTemplate");
                sortTemplate.InnerHtml = _dividerTemlate;

                ul.InnerHtml += sortTemplate.ToString(TagRenderMode.Normal);
            }
        }
    }
}
