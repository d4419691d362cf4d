using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The options of the igCombo widget, written from ComboWrapper, the suite's Combo methods and
    /// ComboDataSourceActionAttribute. Each option is one entry of the store under its client name
    /// (the same names ColumnUpdatingComboEditorOptions uses); ID, HtmlAttributes, Helper and the
    /// data source are kept beside the store.
    /// </summary>
    public class ComboModel : LocalizationBaseModel
    {
        private object _dataSource;

        /// <summary>Row counts of the last AdjustData: after filtering, before filtering, the page size.</summary>
        internal int totalCount;
        /// <summary>
        /// -1 marks the count as unset. AdjustData copies totalCount into it only while it is
        /// negative, so a count set earlier, or by an earlier call, is kept.
        /// </summary>
        internal int totalCountAll = -1;
        internal int pageSize;

        public ComboModel()
        {
        }

        #region Not serialized

        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        public HtmlHelper Helper { get; set; }

        /// <summary>
        /// Data on the server (an IEnumerable or IQueryable); DataBind, or the renderer, writes it
        /// into the dataSource option.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Whether DataBind reduces each item to its value and text fields.
        /// </summary>
        public bool? CompactData { get; set; }

        /// <summary>
        /// The JSON result AdjustData builds for a data request.
        /// </summary>
        public LargeJsonResult DataView { get; set; }

        #endregion

        public string InputName
        {
            get { return GetString("inputName"); }
            set { SetString("inputName", value); }
        }

        /// <summary>
        /// This hides the base Locale with the combo's locale type, stored under the same "locale"
        /// key.
        /// </summary>
        public new ComboLocaleOptions Locale
        {
            get { return GetModel<ComboLocaleOptions>("locale"); }
            set { SetModel<ComboLocaleOptions>("locale", value); }
        }

        public string Width { get { return GetString("width"); } set { SetString("width", value); } }
        public string Height { get { return GetString("height"); } set { SetString("height", value); } }
        public string DataSourceUrl { get { return GetString("dataSourceUrl"); } set { SetString("dataSourceUrl", value); } }
        public string DataSourceType { get { return GetString("dataSourceType"); } set { SetString("dataSourceType", value); } }
        public string ResponseTotalRecCountKey { get { return GetString("responseTotalRecCountKey"); } set { SetString("responseTotalRecCountKey", value); } }
        public string ResponseDataKey { get { return GetString("responseDataKey"); } set { SetString("responseDataKey", value); } }
        public string ResponseContentType { get { return GetString("responseContentType"); } set { SetString("responseContentType", value); } }
        public string RequestType { get { return GetString("requestType"); } set { SetString("requestType", value); } }
        public string ValueKey { get { return GetString("valueKey"); } set { SetString("valueKey", value); } }
        public string TextKey { get { return GetString("textKey"); } set { SetString("textKey", value); } }
        /// <summary>
        /// Only the templates go through the escape filter. The other string options are stored as
        /// given.
        /// </summary>
        public string ItemTemplate { get { return GetStringWithEscapeFilter("itemTemplate"); } set { SetStringWithEscapeFilter("itemTemplate", value); } }
        public string HeaderTemplate { get { return GetStringWithEscapeFilter("headerTemplate"); } set { SetStringWithEscapeFilter("headerTemplate", value); } }
        public string FooterTemplate { get { return GetStringWithEscapeFilter("footerTemplate"); } set { SetStringWithEscapeFilter("footerTemplate", value); } }
        public string Format { get { return GetString("format"); } set { SetString("format", value); } }
        public string FilterExprUrlKey { get { return GetString("filterExprUrlKey"); } set { SetString("filterExprUrlKey", value); } }

        public bool? DropDownAttachedToBody { get { return GetBool("dropDownAttachedToBody"); } set { SetBool("dropDownAttachedToBody", value); } }
        public bool? Virtualization { get { return GetBool("virtualization"); } set { SetBool("virtualization", value); } }
        public bool? CaseSensitive { get { return GetBool("caseSensitive"); } set { SetBool("caseSensitive", value); } }
        public bool? AutoSelectFirstMatch { get { return GetBool("autoSelectFirstMatch"); } set { SetBool("autoSelectFirstMatch", value); } }
        public bool? CloseDropDownOnBlur { get { return GetBool("closeDropDownOnBlur"); } set { SetBool("closeDropDownOnBlur", value); } }
        public bool? DropDownOnFocus { get { return GetBool("dropDownOnFocus"); } set { SetBool("dropDownOnFocus", value); } }
        public bool? CloseDropDownOnSelect { get { return GetBool("closeDropDownOnSelect"); } set { SetBool("closeDropDownOnSelect", value); } }
        public bool? SelectItemBySpaceKey { get { return GetBool("selectItemBySpaceKey"); } set { SetBool("selectItemBySpaceKey", value); } }
        public bool? PreventSubmitOnEnter { get { return GetBool("preventSubmitOnEnter"); } set { SetBool("preventSubmitOnEnter", value); } }
        public bool? SuppressKeyboard { get { return GetBool("suppressKeyboard"); } set { SetBool("suppressKeyboard", value); } }
        public bool? EnableClearButton { get { return GetBool("enableClearButton"); } set { SetBool("enableClearButton", value); } }
        public bool? Disabled { get { return GetBool("disabled"); } set { SetBool("disabled", value); } }
        public bool? AutoComplete { get { return GetBool("autoComplete"); } set { SetBool("autoComplete", value); } }
        public bool? AllowCustomValue { get { return GetBool("allowCustomValue"); } set { SetBool("allowCustomValue", value); } }

        public int? DropDownWidth { get { return GetInt("dropDownWidth"); } set { SetInt("dropDownWidth", value); } }
        public int? AnimationShowDuration { get { return GetInt("animationShowDuration"); } set { SetInt("animationShowDuration", value); } }
        public int? AnimationHideDuration { get { return GetInt("animationHideDuration"); } set { SetInt("animationHideDuration", value); } }
        public int? VisibleItemsCount { get { return GetInt("visibleItemsCount"); } set { SetInt("visibleItemsCount", value); } }
        public int? DelayFilteringOnKeyUp { get { return GetInt("delayFilteringOnKeyUp"); } set { SetInt("delayFilteringOnKeyUp", value); } }
        public int? TabIndex { get { return GetInt("tabIndex"); } set { SetInt("tabIndex", value); } }

        public ComboResponseDataType? ResponseDataType { get { return GetStringEnum<ComboResponseDataType>("responseDataType"); } set { SetStringEnum<ComboResponseDataType>("responseDataType", value); } }
        public ComboFilteringType? FilteringType { get { return GetStringEnum<ComboFilteringType>("filteringType"); } set { SetStringEnum<ComboFilteringType>("filteringType", value); } }
        public ComboFilteringCondition? FilteringCondition { get { return GetStringEnum<ComboFilteringCondition>("filteringCondition"); } set { SetStringEnum<ComboFilteringCondition>("filteringCondition", value); } }
        public ComboFilteringLogic? FilteringLogic { get { return GetStringEnum<ComboFilteringLogic>("filteringLogic"); } set { SetStringEnum<ComboFilteringLogic>("filteringLogic", value); } }
        public ComboMode? Mode { get { return GetStringEnum<ComboMode>("mode"); } set { SetStringEnum<ComboMode>("mode", value); } }
        public ComboHighlightMatchesMode? HighlightMatchesMode { get { return GetStringEnum<ComboHighlightMatchesMode>("highlightMatchesMode"); } set { SetStringEnum<ComboHighlightMatchesMode>("highlightMatchesMode", value); } }
        public ComboDropDownOrientation? DropDownOrientation { get { return GetStringEnum<ComboDropDownOrientation>("dropDownOrientation"); } set { SetStringEnum<ComboDropDownOrientation>("dropDownOrientation", value); } }

        /// <summary>
        /// The settings objects below are made on first read, so the wrappers that edit them in
        /// place (ComboWrapper.ValidatorOptions, LoadOnDemandSettings, MultiSelectionSettings,
        /// Grouping) always get one; an empty one is left out of the JSON.
        /// </summary>
        public EditorValidatorOptions ValidatorOptions
        {
            get { return GetOrCreate<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }

        public ComboLoadOnDemandSettings LoadOnDemandSettings
        {
            get { return GetOrCreate<ComboLoadOnDemandSettings>("loadOnDemandSettings"); }
            set { SetModel<ComboLoadOnDemandSettings>("loadOnDemandSettings", value); }
        }

        public ComboMultiSelectionSettings MultiSelectionSettings
        {
            // The client name is "multiSelection", not the property name;
            // InitialSelectedItemsSettings is likewise stored under "initialSelectedItems".
            get { return GetOrCreate<ComboMultiSelectionSettings>("multiSelection"); }
            set { SetModel<ComboMultiSelectionSettings>("multiSelection", value); }
        }

        public ComboGrouping Grouping
        {
            get { return GetOrCreate<ComboGrouping>("grouping"); }
            set { SetModel<ComboGrouping>("grouping", value); }
        }

        public List<ComboInitialSelectedItemsSettings> InitialSelectedItemsSettings
        {
            get { return GetIEnumerable<List<ComboInitialSelectedItemsSettings>>("initialSelectedItems"); }
            set { SetIEnumerable<List<ComboInitialSelectedItemsSettings>>("initialSelectedItems", value); }
        }

        public int[] SelectedIndexes
        {
            get { return GetIEnumerable<int[]>("selectedIndexes"); }
            set { SetIEnumerable<int[]>("selectedIndexes", value); }
        }

        public IEnumerable SelectedValues
        {
            get { return GetIEnumerable("selectedValues"); }
            set { SetIEnumerable("selectedValues", value); }
        }

        /// <summary>
        /// The data sources of a cascading combo, one per value of its parent combo
        /// (ComboCascadingSettings).
        /// </summary>
        public List<ComboCascadingDataSource> CascadingDataSources
        {
            get { return GetIEnumerable<List<ComboCascadingDataSource>>("cascadingDataSources"); }
            set { SetIEnumerable<List<ComboCascadingDataSource>>("cascadingDataSources", value); }
        }

        /// <summary>An option by its client name, as the editor models' GetStringOption reads it.</summary>
        internal string GetStringOption(string name) { return GetString(name); }

        private T GetOrCreate<T>(string name) where T : ModelBase, new()
        {
            T value = GetModel<T>(name);
            if (value == null)
            {
                value = new T();
                // The new object is stored before it is returned. Without this step, edits made on
                // the returned object would be lost.
                SetModel<T>(name, value);
            }
            return value;
        }

        /// <summary>
        /// Writes an option by its client name (ComboWrapper.DropDownWidth(string)).
        /// </summary>
        public void AddOption(string name, object value)
        {
            // The value is stored under any name given, bypassing the typed setters, so it can
            // overwrite an entry a typed property wrote.
            SetObjectInternal(name, value);
        }

        /// <summary>
        /// Selects the items with these values when the combo starts.
        /// </summary>
        public void SetInitialSelectedValues(List<object> values, HtmlHelper helper)
        {
            // Each value becomes one setting, in list order, and the result replaces any earlier
            // initial selection. A null list makes the foreach throw.
            List<ComboInitialSelectedItemsSettings> items = new List<ComboInitialSelectedItemsSettings>();
            foreach (object value in values)
            {
                items.Add(new ComboInitialSelectedItemsSettings(value));
            }
            InitialSelectedItemsSettings = items;
        }

        /// <summary>
        /// Writes the data source into the dataSource option (reduced to the value and text fields
        /// when CompactData is true).
        /// </summary>
        public void DataBind()
        {
            // With no data source, the dataSource option is left as it was.
            if (_dataSource == null)
            {
                return;
            }
            // A string passes this check and is bound as a list of its characters.
            if (!(_dataSource is IEnumerable))
            {
                throw new Exception("The supplied DataSource must be of type IEnumerable or IQueryable");
            }
            List<object> data = GetData(((IEnumerable)_dataSource).Cast<object>());
            // MaxJsonLength lifts the serializer's default size limit so large sources serialize.
            // Object graphs nested deeper than 100 levels make Serialize throw.
            JavaScriptSerializer serializer = new JavaScriptSerializer()
            {
                MaxJsonLength = int.MaxValue,
                RecursionLimit = 100
            };
            // The JSON is stored as a literal, so it is written out as data and not as a quoted
            // string.
            SetJSLiteral("dataSource", serializer.Serialize(data));
        }

        /// <summary>
        /// Builds the answer to a data request (DataView): the page the request asks for with $skip
        /// and $top (load on demand), of the data in DataSource, with the row counts
        /// ComboJsonResult appends.
        /// </summary>
        internal void AdjustData(NameValueCollection query)
        {
            // Unlike DataBind, a null or non-enumerable source gives an empty page with counts of
            // 0 and does not throw.
            IEnumerable<object> items = _dataSource is IEnumerable ? ((IEnumerable)_dataSource).Cast<object>() : Enumerable.Empty<object>();
            // The whole source is read into memory once, and an IQueryable runs its query here.
            // Counting and paging both work on this list.
            List<object> all = items.ToList();
            totalCount = all.Count;
            if (totalCountAll < 0)
            {
                totalCountAll = totalCount;
            }
            int top, skip;
            // Paging applies only when $top parses as an integer above 0. Otherwise every row is
            // returned and pageSize keeps its earlier value.
            if (query != null && int.TryParse(query["$top"], NumberStyles.Integer, CultureInfo.InvariantCulture, out top) && top > 0)
            {
                pageSize = top;
                // A missing, unreadable or negative $skip counts as 0.
                if (!int.TryParse(query["$skip"], NumberStyles.Integer, CultureInfo.InvariantCulture, out skip) || skip < 0)
                {
                    skip = 0;
                }
                // For example, $top=10 and $skip=20 over 25 rows give rows 21 to 25, so the page
                // has 5 rows while totalCount stays 25.
                all = all.Skip(skip).Take(top).ToList();
            }
            // Rows are reduced after paging, so only the rows of the page are read by reflection.
            DataView = new ComboJsonResult(this, GetData(all));
        }

        private List<object> GetData(IEnumerable<object> items)
        {
            List<object> data = new List<object>();
            string valueKey = ValueKey;
            string textKey = TextKey;
            // Compacting needs CompactData to be exactly true and a ValueKey. With no TextKey,
            // only the value field is kept.
            bool compact = CompactData == true && !string.IsNullOrEmpty(valueKey);
            foreach (object item in items)
            {
                // Null items are passed through unchanged even when compacting.
                if (!compact || item == null)
                {
                    data.Add(item);
                    continue;
                }
                Dictionary<string, object> reduced = new Dictionary<string, object>();
                // A missing property gives null and does not throw. If TextKey equals ValueKey,
                // the second write overwrites the first and one entry remains.
                reduced[valueKey] = ReadField(item, valueKey);
                if (!string.IsNullOrEmpty(textKey))
                {
                    reduced[textKey] = ReadField(item, textKey);
                }
                data.Add(reduced);
            }
            return data;
        }

        private static object ReadField(object item, string key)
        {
            // The lookup uses the exact, case-sensitive name of a public property of the item's
            // runtime type.
            System.Reflection.PropertyInfo prop = item.GetType().GetProperty(key);
            return prop == null ? null : prop.GetValue(item, null);
        }
    }
}
