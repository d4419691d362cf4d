/*
 * Holds the options for a combo editor used when updating a grid column and turns them into the
 * JSON that configures the client widget. Most options are read and written by key through the
 * ModelBase accessors, so each property's JSON name is the string key it passes to GetBool,
 * GetString, GetInt, GetModel or GetStringEnum. The data source and the CompactData flag live in
 * private fields instead and reach the keyed store only when JsonFromModelStore runs, which calls
 * DataBind first. DataBind passes strings through, reduces enumerable data to value and text
 * entries via GetCompact, converts queryables, and serializes the outcome as a JavaScript literal.
 * GetCompact can also rewrite ValueKey when the items are scalars, so that option's stored value
 * may change during binding.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Script.Serialization;
    using System.Web.UI;
    #endregion

	/// <summary>
	/// Derives from ModelBase, whose keyed store backs nearly every property here; the class itself
	/// adds only the data-source binding that runs when the store is turned into JSON.
	/// </summary>
	public class ColumnUpdatingComboEditorOptions : ModelBase
	{
        #region Member Variables
		#region General
        /// <summary>
        /// Hashtable key under which GetCompact stores each scalar item (string, DateTime or
        /// primitive); the same value is assigned to ValueKey, so the key named in the options
        /// matches the key in the data.
        /// </summary>
        private const string KEY_FOR_SCALAR_VALUE = "x";
        /// <summary>
        /// Raw data source as assigned by the caller; it is not converted when set, only inside
        /// DataBind, so each JSON render reads whatever it holds at that moment.
        /// </summary>
        private object _dataSource;
        /// <summary>
        /// Tri-state switch read by DataBind: only an explicit false skips compaction, while both
        /// null and true let enumerable data go through GetCompact.
        /// </summary>
        private Nullable<bool> _compactData;
		#endregion
        #endregion

        #region Public Properties
        #region General

        /// <summary>
        /// DefaultValue, Description and Category are designer metadata and do not set or change
        /// any stored value.
        /// </summary>
        [DefaultValue(null)]
        [Category("General")]
        public Nullable<bool> DropDownAttachedToBody
        {
            // The key passed to GetBool and SetBool is the camel-case option name written to JSON;
            // every keyed property below follows this pattern, and its getter and setter must use
            // the same key for a value to round-trip.
            get { return GetBool("dropDownAttachedToBody"); }
            set { SetBool("dropDownAttachedToBody", value); }
        }

        [DefaultValue(null)]
        [Description("	Enables or disables virtualization for the list items of the combo drop down. "
                    + "Virtualization is not rendering an element until it appears in the viewport. "
                    + "Only the visible items are rendered but when the user scrolls the drop down list virtualization adds and removes items from said list. ")]
        [Category("General")]
        public Nullable<bool> Virtualization
        {
            get { return GetBool("virtualization"); }
            set { SetBool("virtualization", value); }
        }

        [DefaultValue(null)]
        [Category("General")]
        public Nullable<bool> CaseSensitive
        {
            get { return GetBool("caseSensitive"); }
            set { SetBool("caseSensitive", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines whether the combo will automatically select the first match (the immediately matched text from the drop-down).")]
        [Category("General")]
        public Nullable<bool> AutoSelectFirstMatch
        {
            get { return GetBool("autoSelectFirstMatch"); }
            set { SetBool("autoSelectFirstMatch", value); }
        }

        [DefaultValue(null)]
        [Description("Determines whether the drop down of the combo will close when it loses focus to anther editor.")]
        [Category("General")]
        public Nullable<bool> CloseDropDownOnBlur
        {
            get { return GetBool("closeDropDownOnBlur"); }
            set { SetBool("closeDropDownOnBlur", value); }
        }

        [DefaultValue(null)]
        [Description("Specifies whether the drop down will open on focus.")]
        [Category("General")]
        public Nullable<bool> DropDownOnFocus
        {
            get { return GetBool("dropDownOnFocus"); }
            set { SetBool("dropDownOnFocus", value); }
        }

        [DefaultValue(null)]
        [Description("Specifies whether the drop down will close on item selection")]
        [Category("General")]
        public Nullable<bool> CloseDropDownOnSelect
        {
            get { return GetBool("closeDropDownOnSelect"); }
            set { SetBool("closeDropDownOnSelect", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines whether the combo will allow the enter key press to select the highlighted value.")]
        [Category("General")]
        public Nullable<bool> SelectItemBySpaceKey
        {
            get { return GetBool("selectItemBySpaceKey"); }
            set { SetBool("selectItemBySpaceKey", value); }
        }

        /// <summary>
        /// Kept in a field rather than the keyed store; DataBind treats null the same as true and
        /// compacts any enumerable source, while only false sends the data on to serialization
        /// unchanged.
        /// </summary>
        [Description("This property is applicable only when you are data-binding to raw data(not Infragistics.WebUI.Data.DataSource). Indicates whether to convert the data to compact JSON by creating new list of anonymous objects with only 'value' and 'label' properties. If true, the conversion will happen right away in the this scope."
                    + " If false the conversion will be performed before rendering the widget. If not set, and DataSource is a list type, it will use 'false', otherwise it will leave 'dataSource' unset for now.")]
        [Category("General")]
        public Nullable<bool> CompactData
        {
            get { return _compactData; }
            set { _compactData = value; }
        }

        [DefaultValue(null)]
        [Description("Prevents form submission on pressing the Enter key while the editor is focused.")]
        [Category("General")]
        public Nullable<bool> PreventSubmitOnEnter
        {
            get { return GetBool("preventSubmitOnEnter"); }
            set { SetBool("preventSubmitOnEnter", value); }
        }

        [DefaultValue(null)]
        [Description("Controls whether the clear button of the combo editor is rendered.")]
        [Category("General")]
        public Nullable<bool> EnableClearButton
        {
            get { return GetBool("enableClearButton"); }
            set { SetBool("enableClearButton", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines whether the combo will autocomplete filter text and fire query callback as users type if there are queryKeys defined.")]
        [Category("General")]
        public Nullable<bool> AutoComplete
        {
            get { return GetBool("autoComplete"); }
            set { SetBool("autoComplete", value); }
        }

        /// <summary>
        /// Accepts a string, any IEnumerable, an IQueryable or any other object; the value is held
        /// as is, and its runtime type decides which branch of DataBind runs.
        /// </summary>
        [Description("Determines the source of data for the combo. If the combo is in remote mode, the dataSource may be used as an initial source."
                    + "Use it to provide initial items to the combo.")]
        [Category("General")]
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        [Category("General")]
        [Description("The options for the validatorOptions.")]
        public EditorValidatorOptions ValidatorOptions
        {
            // Nested option objects are kept whole under their own key through GetModel and
            // SetModel rather than being flattened into this object's keys.
            get { return GetModel<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }

        [Category("General")]
        [Description("Determines configuration options related to paging the combo.")]
        public ComboLoadOnDemandSettings LoadOnDemandSettings
        {
            get { return GetModel<ComboLoadOnDemandSettings>("loadOnDemandSettings"); }
            set { SetModel<ComboLoadOnDemandSettings>("loadOnDemandSettings", value); }
        }

        [Category("General")]
        [Description("Determines configuration options related to multiselection.")]
        public ComboMultiSelectionSettings MultiSelectionSettings
        {
            // The store key here is multiSelection, not the property name, so the JSON option
            // carries that shorter name.
            get { return GetModel<ComboMultiSelectionSettings>("multiSelection"); }
            set { SetModel<ComboMultiSelectionSettings>("multiSelection", value); }
        }

        [Category("General")]
        [Description("Determines the initially selected combo editor values.")]
        public List<ComboInitialSelectedItemsSettings> InitialSelectedItemsSettings
        {
            // A list of initial selections, stored under initialSelectedItems through the
            // IEnumerable accessors rather than GetModel.
            get { return GetIEnumerable<List<ComboInitialSelectedItemsSettings>>("initialSelectedItems"); }
            set { SetIEnumerable<List<ComboInitialSelectedItemsSettings>>("initialSelectedItems", value); }
        }

        [Category("General")]
        [Description("Determines configuration options related to list item grouping.")]
        public ComboGrouping Grouping
        {
            get { return GetModel<ComboGrouping>("grouping"); }
            set { SetModel<ComboGrouping>("grouping", value); }
        }

        [DefaultValue("")]
        [Description("The width of the combo. Width as number is pixel value. Width as string could be any CSS value allowed by the browser, including percent.")]
        [Category("General")]
        public String Width
        {
            // Typed as a string so a CSS length such as 100% can be given, not only a pixel count.
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        [DefaultValue("")]
        [Description("The height of the combo.Height as number is pixel value.Height as string could be any CSS value allowed by the browser, including percent.")]
        [Category("General")]
        public String Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        [DefaultValue("")]
        [Description("Indicates whether the data source gets its data from an xml file or an url. Available options for rendering items in the dropdown.")]
        [Category("General")]
        public String DataSourceType
        {
            get { return GetString("dataSourceType"); }
            set { SetString("dataSourceType", value); }
        }

        [DefaultValue("")]
        [Description("URL of an XML file or another page/controller method returning xml or json data. All requests use the POST method. If the page uses PHP and another serverSide is not available the user may pass a value like : '.../url.php?filter=<#= $filteringExpr #>&otherFilter=<#= $otherFilteringExpression #>&random=<#= $random #>', where the '$' denotes the query string parameter name, which will be translated to a {0} expression.")]
        [Category("General")]
        public String DataSourceUrl
        {
            get { return GetString("dataSourceUrl"); }
            set { SetString("dataSourceUrl", value); }
        }

        [DefaultValue("")]
        [Description("Sets the name of the VirtualRecordCount key of the remote data source response.")]
        [Category("General")]
        public String ResponseTotalRecCountKey
        {
            get { return GetString("responseTotalRecCountKey"); }
            set { SetString("responseTotalRecCountKey", value); }
        }

        [DefaultValue("")]
        [Description("If responseDataType is 'json', sets the key under which the result array of the remote data source response is stored.")]
        [Category("General")]
        public String ResponseDataKey
        {
            get { return GetString("responseDataKey"); }
            set { SetString("responseDataKey", value); }
        }

        [DefaultValue("")]
        [Description("Indicates the type of the response content. Could be either 'xml' or 'json'.")]
        [Category("General")]
        public String ResponseContentType
        {
            get { return GetString("responseContentType"); }
            set { SetString("responseContentType", value); }
        }

        [DefaultValue("")]
        [Description("Type of the incoming request")]
        [Category("General")]
        public String RequestType
        {
            get { return GetString("requestType"); }
            set { SetString("requestType", value); }
        }

        [DefaultValue("")]
        [Description("Sets the key under which the value stored in a full record is. To be used when dataSourceType is 'json'.")]
        [Category("General")]
        public String ValueKey
        {
            get { return GetString("valueKey"); }
            set { SetString("valueKey", value); }
        }

        [DefaultValue("")]
        [Description("Indicates the key under which the text in the combo-editor is stored in a full record. To be used when dataSourceType is 'json'.")]
        [Category("General")]
        public String TextKey
        {
            get { return GetString("textKey"); }
            set { SetString("textKey", value); }
        }

        [DefaultValue("")]
        [Description("HTML template.")]
        [Category("General")]
        public String ItemTemplate
        {
            // Template text goes through the escape-filter accessors, unlike plain string options
            // such as Width; HeaderTemplate, FooterTemplate and NoMatchFoundText use the same
            // pair.
            get { return GetStringWithEscapeFilter("itemTemplate"); }
            set { SetStringWithEscapeFilter("itemTemplate", value); }
        }

        /// <summary>
        /// Unlike the keyed options, InputName is a plain auto-property, so this class never writes
        /// it into the store with SetString.
        /// </summary>
        [DefaultValue("")]
        [Description("Overrides the 'name' attribute of the underlying input element of the editor.If this.options.name exists and no 'name' attribute is added to the input element of the editor by the user, the value of this.options.name is set.")]
        [Category("General")]
        public String InputName { get; set; }

        [DefaultValue("")]
        [Description("Sets or gets a string message to display when the combo has no matches from the drop-down for the filter text.")]
        [Category("General")]
        public String NoMatchFoundText
        {
            get { return GetStringWithEscapeFilter("noMatchFoundText"); }
            set { SetStringWithEscapeFilter("noMatchFoundText", value); }
        }

        [DefaultValue("")]
        [Description("Sets or gets the placeholder for the editor, i.e. the text shown when the editor is empty. This value is applied to the HTML5 placeholder attribute of the input element of the combo. In browsers other than IE10 and higher this property is not supported.")]
        [Category("General")]
        public String PlaceHolder
        {
            get { return GetString("placeHolder"); }
            set { SetString("placeHolder", value); }
        }

        [DefaultValue("")]
        [Description("Sets the id of the combo-container. When passed the function will try to get the input and the container that already exists in the DOM. Should not accidentally collide with another dom element. It should be something like the name of the editor plus '_combo'")]
        [Category("General")]
        public String ID 
        {
            get { return GetString("id"); }
            set { SetString("id", value); }
        }

        /// <summary>
        /// Also an auto-property like InputName, held on the object itself and not written into the
        /// keyed store by this class.
        /// </summary>
        [DefaultValue("")]
        [Description("Whether or not to use existing element with the id set by the ID property as the input and container of the editor")]
        [Category("General")]
        public Boolean UseExistingElement 
        { get; set; }

        [DefaultValue("")]
        [Description("Specifies the format for the items displayed in the combo.")]
        [Category("General")]
        public String Format
        {
            get { return GetString("format"); }
            set { SetString("format", value); }
        }

        [DefaultValue("")]
        [Description("Specifies which query string parameter should be used to determine the current filter expression.")]
        [Category("General")]
        public String FilterExprUrlKey
        {
            get { return GetString("filterExprUrlKey"); }
            set { SetString("filterExprUrlKey", value); }
        }

        [DefaultValue("")]
        [Description("Title attribute of the drop down button.")]
        [Category("General")]
        public String DropDownButtonTitle
        {
            get { return GetString("dropDownButtonTitle"); }
            set { SetString("dropDownButtonTitle", value); }
        }

        [DefaultValue("")]
        [Description("Title attribute of the clear button.")]
        [Category("General")]
        public String ClearButtonTitle
        {
            get { return GetString("clearButtonTitle"); }
            set { SetString("clearButtonTitle", value); }
        }

        [DefaultValue("")]
        [Description("HTML Template that is used to generate custom HTML content for the drop-down's header(the first drop-down item).")]
        [Category("General")]
        public String HeaderTemplate
        {
            get { return GetStringWithEscapeFilter("headerTemplate"); }
            set { SetStringWithEscapeFilter("headerTemplate", value); }
        }

        [DefaultValue("")]
        [Description("Specifies a template to render at the footer of the drop down. The template can be plain html or include Combo macros. Read about all available macros at Combo's API documentation.")]
        [Category("General")]
        public String FooterTemplate
        {
            get { return GetStringWithEscapeFilter("footerTemplate"); }
            set { SetStringWithEscapeFilter("footerTemplate", value); }
        }

        [DefaultValue(null)]
        [Description("Specifies the width of the droplist part of the combo. Width as number is pixel value. Width as string is CSS value.")]
        [Category("General")]
        public Nullable<int> DropDownWidth
        {
            // Integer options use GetInt and SetInt with a nullable int under their camel-case
            // key, matching the bool pattern above.
            get { return GetInt("dropDownWidth"); }
            set { SetInt("dropDownWidth", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines in milliseconds the speed of the combo's drop down animation.")]
        [Category("General")]
        public Nullable<int> AnimationShowDuration
        {
            get { return GetInt("animationShowDuration"); }
            set { SetInt("animationShowDuration", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines in milliseconds the speed of the combo's drop down animation.")]
        [Category("General")]
        public Nullable<int> AnimationHideDuration
        {
            get { return GetInt("animationHideDuration"); }
            set { SetInt("animationHideDuration", value); }
        }

        [DefaultValue(null)]
        [Description("	Determines how many items will be displayed in the drop down without scrolling.")]
        [Category("General")]
        public Nullable<int> VisibleItemsCount
        {
            get { return GetInt("visibleItemsCount"); }
            set { SetInt("visibleItemsCount", value); }
        }

        [DefaultValue(null)]
        [Description("Determines the number of keyup milliseconds required, before a dropdown filtering request is sent.")]
        [Category("General")]
        public Nullable<int> DelayFilteringOnKeyUp
        {
            get { return GetInt("delayFilteringOnKeyUp"); }
            set { SetInt("delayFilteringOnKeyUp", value); }
        }

        [DefaultValue(null)]
        [Description("Determine the tab index of the combo's input element.")]
        [Category("General")]
        public Nullable<int> TabIndex
        {
            get { return GetInt("tabIndex"); }
            set { SetInt("tabIndex", value); }
        }

        [DefaultValue(null)]
        [Description("Indicates the type of the response content. Could be either 'xml' or 'json'.")]
        [Category("General")]
        public Nullable<ComboResponseDataType> ResponseDataType
        {
            // Enum-typed options use the string-enum accessors under their camel-case key, unlike
            // the int and bool options.
            get { return GetStringEnum<ComboResponseDataType>("responseDataType"); }
            set { SetStringEnum<ComboResponseDataType>("responseDataType", value); }
        }

        [DefaultValue(null)]
        [Description("The type of filtering used.")]
        [Category("General")]
        public Nullable<ComboFilteringType> FilteringType
        {
            get { return GetStringEnum<ComboFilteringType>("filteringType"); }
            set { SetStringEnum<ComboFilteringType>("filteringType", value); }
        }

        [DefaultValue(null)]
        [Description("Determines whether whole words or parts of words are found while filtering.")]
        [Category("General")]
        public Nullable<ComboFilteringCondition> FilteringCondition
        {
            get { return GetStringEnum<ComboFilteringCondition>("filteringCondition"); }
            set { SetStringEnum<ComboFilteringCondition>("filteringCondition", value); }
        }

        [DefaultValue(null)]
        [Description("Defines how filtering filters combo list items. It can be 'or' or 'and'. It is used only when multiple filtering is enabled(a single query is also a multi-query).")]
        [Category("General")]
        public Nullable<ComboFilteringLogic> FilteringLogic
        {
            get { return GetStringEnum<ComboFilteringLogic>("filteringLogic"); }
            set { SetStringEnum<ComboFilteringLogic>("filteringLogic", value); }
        }

        [DefaultValue(null)]
        [Description("Defines the behavior of the combo on keyboard input.")]
        [Category("General")]
        public Nullable<ComboMode> Mode
        {
            get { return GetStringEnum<ComboMode>("mode"); }
            set { SetStringEnum<ComboMode>("mode", value); }
        }

        [DefaultValue(null)]
        [Description("Determines how the highlighting of combo matches is applied.")]
        [Category("General")]
        public Nullable<ComboHighlightMatchesMode> HighlightMatchesMode
        {
            get { return GetStringEnum<ComboHighlightMatchesMode>("highlightMatchesMode"); }
            set { SetStringEnum<ComboHighlightMatchesMode>("highlightMatchesMode", value); }
        }

        [DefaultValue(null)]
        [Description("Determines in which side the drop-down list will be rendered.")]
        [Category("General")]
        public Nullable<ComboDropDownOrientation> DropDownOrientation
        {
            get { return GetStringEnum<ComboDropDownOrientation>("dropDownOrientation"); }
            set { SetStringEnum<ComboDropDownOrientation>("dropDownOrientation", value); }
        }
        #endregion
        #endregion

        #region Base override

        /// <summary>
        /// Runs DataBind before base serialization so the dataSource entry reflects the current
        /// _dataSource and CompactData; without it the store would have no dataSource entry, or one
        /// left over from an earlier render.
        /// </summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // DataBind can also rewrite ValueKey for scalar data, and because it runs first, that
            // change is already in the store when the base method serializes it.
            DataBind();
            return base.JsonFromModelStore(store);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes the dataSource entry of the store from _dataSource along one of four paths:
        /// strings, compacted enumerables, queryables, and anything else serialized as is.
        /// </summary>
        private void DataBind()
        {
            object data = _dataSource;
            LargeJsonResult result = null;
            // Strings are handled first and return early, because a string is also an IEnumerable
            // of chars and would otherwise reach the enumerable branch. A non-empty string is
            // stored with SetString; an empty one becomes null.
            if (data != null && data is string)
            {
                string stringDataSource = (string)data;
                if (stringDataSource.Length > 0)
                {
                    SetString("dataSource", stringDataSource);
                    return;
                }
                else
                {
                    // Written with SetJSLiteral, the same call used for the serialized JSON below,
                    // rather than with SetString as in the non-empty case.
                    SetJSLiteral("dataSource", "null");
                    return;
                }
            }
            // An explicit false yields null, so the raw object skips compaction; null or true with
            // a source that is not IEnumerable, such as a single object, also yields null here.
            IEnumerable enumerableData = (CompactData != false) ? data as IEnumerable : null;
            if (enumerableData != null)
            {
                // unless CompactData is explicitly false, the data is converted to its compact form
                result = this.GetCompact(enumerableData);
                // GetCompact returns null when the items are enums or lack the requested value
                // property; data then keeps the original collection and falls through to the
                // queryable check.
                if (result != null)
                {
                    data = result.Data;
                }
            }
            // Reached when compaction was skipped or declined; an IQueryable source is then
            // converted by DataUtils.QueryableToJSON, and its Data replaces the raw query.
            if (result == null)
            {
                IQueryable queryableData = data as IQueryable;
                if (queryableData != null)
                {
                    result = DataUtils.QueryableToJSON(queryableData);
                    data = result.Data;
                }
            }
            if (data != null)
            {
                // MaxJsonLength is raised to Int32.MaxValue so large sources are not rejected by
                // the serializer's default length limit, and RecursionLimit 100 caps how deeply
                // nested an object graph may be before serialization throws.
                var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue, RecursionLimit = 100 };
                SetJSLiteral("dataSource", serializer.Serialize(data));
            }
            else
            {
                // Reached when _dataSource is null, or when the queryable conversion yields null
                // Data.
                SetJSLiteral("dataSource", "null");
            }
        }

        /// <summary>
        /// Reduces each item to a Hashtable holding only its value and text properties, or the item
        /// itself under x for scalars, and wraps the list in a LargeJsonResult whose Data DataBind
        /// reads; returns null when the items cannot be reduced.
        /// </summary>
        LargeJsonResult GetCompact(IEnumerable data)
        {
            List<Hashtable> newList = new List<Hashtable>();
            string key;
            string valueKey = this.ValueKey;
            string textKey = this.TextKey;
            // Without a configured ValueKey, SelectListItem sequences default to Value and Text;
            // for any other type, null means take the first property found on the first item.
            if (String.IsNullOrEmpty(valueKey))
            {
                valueKey = data is IEnumerable<SelectListItem> ? "Value" : null;
            }
            
            if (String.IsNullOrEmpty(textKey))
            {
                // TextKey falls back to valueKey, which is still null here for non-SelectListItem
                // data without a ValueKey; in that case no text property is ever matched and only
                // the value is kept.
                textKey = data is IEnumerable<SelectListItem> ? "Text" : valueKey;
            }
            PropertyInfo valueProp = null, textProp = null;
            bool isScalar = false;
            foreach (object obj in data)
            {
                // Null items are skipped rather than emitted, so a list of three with one null
                // yields two entries; an empty sequence, or one holding only nulls, yields an
                // empty list that serializes as [].
                if (obj == null)
                {
                    continue;
                }
                Hashtable hash = new Hashtable();

                // Type detection runs only for the first non-null item. Afterwards either
                // valueProp is set or isScalar is true, because otherwise the method has already
                // returned, so later items are read with the first item's properties.
                if (valueProp == null && !isScalar)
                {
                    Type t = obj.GetType();
                    if (obj is String || obj is DateTime || t.IsPrimitive)
                    {
                        // Assigning ValueKey writes the option itself, so after binding the
                        // options name x as the value key, matching hash[x] below; for example [1,
                        // 2, 3] becomes [{x:1},{x:2},{x:3}].
                        this.ValueKey = KEY_FOR_SCALAR_VALUE;
                        isScalar = true;
                    }
                    else if (t.IsEnum)
                    {
                        // Enums are not compacted at all; returning null hands the original
                        // collection back to DataBind, which serializes it along its other paths.
                        return null;
                    }
                    else
                    {
                        // Scans every public property; the comparisons with valueKey and textKey
                        // are exact and case-sensitive, so a ValueKey of id does not match a
                        // property named Id.
                        foreach (PropertyInfo p in t.GetProperties())
                        {
                            key = p.Name;
                            if (valueKey == null)
                            {
                                // With no key configured, the first property reported by
                                // GetProperties becomes the value key; for a type exposing Id and
                                // then Name with no keys set, each entry becomes {Id: ...} with no
                                // text field.
                                valueKey = key;
                            }
                            if (valueProp == null && valueKey == key)
                            {
                                valueProp = p;
                            }
                            if (textProp == null && textKey == key)
                            {
                                textProp = p;
                            }
                        }
                        // A ValueKey that names a property the type lacks aborts compaction by
                        // returning null, so DataBind falls back to its other paths for the
                        // original data.
                        if (valueProp == null)
                        {
                            return null;
                        }
                    }
                }
                if (isScalar)
                {
                    // The item is stored as is, so strings, dates and primitives reach the
                    // serializer unchanged.
                    hash[KEY_FOR_SCALAR_VALUE] = obj;
                }
                else
                {
                    if (valueProp != null)
                    {
                        // Hashtable keys are the property names, so the emitted objects use the
                        // same names as ValueKey and TextKey; when both keys name the same
                        // property, that entry is simply written twice with the same value.
                        hash[valueProp.Name] = valueProp.GetValue(obj, null);
                    }
                    if (textProp != null)
                    {
                        hash[textProp.Name] = textProp.GetValue(obj, null);
                    }
                }

                newList.Add(hash);
            }
            
            // AllowGet is set on the wrapper, but DataBind reads only its Data; the list here may
            // be empty but is never null.
            return new LargeJsonResult() { JsonRequestBehavior = JsonRequestBehavior.AllowGet, Data = newList };

        }
        #endregion
    }
}
