/*
 * Holds the options of the igEditors widget as named entries in the store inherited from
 * ModelWidgetBase. Each internal property reads or writes one option key through the inherited
 * Get/Set helpers, and that key string, not the C# property name, is what identifies the option
 * (for example ButtonType uses "button"). The type arguments set the type of value, minValue,
 * maxValue and the list items, and the enum that backs dataMode. A few properties
 * (ScientificFormat, DisplayFactor, SelectionOnFocus) convert values as they pass through. The
 * Get/Set*Option methods give the same access by option name.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model wrapper for the jQuery igEditors widget.
    /// </summary>
    /// <typeparam name="TValue">The type of the value of the editor using this model (eg. DateTime for DateEditor).</typeparam>
    /// <typeparam name="TListItem">The type of the list items of the editor using this model (eg. DateTime for DateEditors).</typeparam>
    /// <typeparam name="TDataModeEnum">The type of enum of the value of the editor using this model (eg. the indirect subclass of the DateEditor using this model is a DateTime, and using this type for better server-side type safety, and enabling proper JSON serialization of this property as a string).</typeparam>
    internal class EditorModel<TValue, TListItem, TDataModeEnum> : ModelWidgetBase
        where TDataModeEnum : struct
    {
        /// <summary>
        /// The number is written to the "type" option at once, so the option is present before any
        /// other option is set.
        /// </summary>
        internal EditorModel(int type)
        {
            this.Type = type;
        }

        internal string InputName { get { return this.GetString("inputName"); } set { this.SetString("inputName", value); } }
        /// <summary>
        /// Stored under the key "_vsFormat", not a key derived from the property name;
        /// EditorRenderer fills the matching property from the current culture's decimal separator.
        /// </summary>
        internal string ServerDecimalSeparator { get { return this.GetString("_vsFormat"); } set { this.SetString("_vsFormat", value); } }

        internal int? Type  { get { return this.GetInt("type"); } set { this.SetInt("type", value); } }
        /// <summary>
        /// Value, MinValue and MaxValue all use TValue, so a DateTime instantiation stores DateTime
        /// values under "value", "minValue" and "maxValue".
        /// </summary>
        internal TValue Value { get { return this.GetValue<TValue>("value"); } set { this.SetValue<TValue>("value", value); } }
        internal List<TListItem> ListItems { get { return this.GetIEnumerable<List<TListItem>>("listItems"); } set { this.SetIEnumerable<List<TListItem>>("listItems", value); } }
        /// <summary>
        /// The struct constraint on TDataModeEnum is what allows the nullable TDataModeEnum? here;
        /// assigning null passes null to SetStringEnum.
        /// </summary>
        internal TDataModeEnum? DataMode { get { return this.GetStringEnum<TDataModeEnum>("dataMode"); } set { this.SetStringEnum<TDataModeEnum>("dataMode", value); } }
        internal TextEditorButtonType? ButtonType { get { return this.GetStringEnum<TextEditorButtonType>("button"); } set { this.SetStringEnum<TextEditorButtonType>("button", value); } }
        internal TextEditorTextMode? TextMode { get { return this.GetStringEnum<TextEditorTextMode>("textMode"); } set { this.SetStringEnum<TextEditorTextMode>("textMode", value); } }
        internal TextEditorTextAlignment? TextAlignment { get { return this.GetStringEnum<TextEditorTextAlignment>("textAlign"); } set { this.SetStringEnum<TextEditorTextAlignment>("textAlign", value); } }
        /// <summary>
        /// Unlike the other enum options, this one is stored as an int and cast in both directions,
        /// so the option holds the enum's numeric value rather than its name.
        /// </summary>
        internal TextEditorSelectionOnFocus? SelectionOnFocus { get { return (TextEditorSelectionOnFocus?)this.GetInt("selectionOnFocus"); } set { this.SetInt("selectionOnFocus", (int?)value); } }
        internal bool? Disabled { get { return this.GetBool("disabled"); } set { this.SetBool("disabled", value); } }
        internal bool? ReadOnly { get { return this.GetBool("readOnly"); } set { this.SetBool("readOnly", value); } }
        internal bool? SpinOnReadOnly { get { return this.GetBool("spinOnReadOnly"); } set { this.SetBool("spinOnReadOnly", value); } }
        internal bool? DropDownOnReadOnly { get { return this.GetBool("dropDownOnReadOnly"); } set { this.SetBool("dropDownOnReadOnly", value); } }
        internal int? Width  { get { return this.GetInt("width"); } set { this.SetInt("width", value); } }
        internal int? Height  { get { return this.GetInt("height"); } set { this.SetInt("height", value); } }
        internal bool? HideEnterKey { get { return this.GetBool("hideEnterKey"); } set { this.SetBool("hideEnterKey", value); } }
        /// <summary>
        /// DropDownTriggers and NullText go through the escape-filtered string helpers, while
        /// Theme, Regional and InputName use plain GetString/SetString.
        /// </summary>
        internal string DropDownTriggers { get { return this.GetStringOption("dropDownTriggers"); } set { this.SetStringOption("dropDownTriggers", value); } }
        internal string NullText { get { return this.GetStringOption("nullText"); } set { this.SetStringOption("nullText", value); } }
        internal string Theme { get { return this.GetString("theme"); } set { this.SetString("theme", value); } }
        internal bool? RenderInContainer { get { return this.GetBool("renderInContainer"); } set { this.SetBool("renderInContainer", value); } }
        internal TextEditorDisplay? Display { get { return this.GetStringEnum<TextEditorDisplay>("display"); } set { this.SetStringEnum<TextEditorDisplay>("display", value); } }
        internal bool? Required { get { return this.GetBool("required"); } set { this.SetBool("required", value); } }
        internal int? ListWidth { get { return this.GetInt("listWidth"); } set { this.SetInt("listWidth", value); } }
        internal int? ListMaxHeight { get { return this.GetInt("listMaxHeight"); } set { this.SetInt("listMaxHeight", value); } }
        internal int? ListColumns { get { return this.GetInt("listColumns"); } set { this.SetInt("listColumns", value); } }
        internal int? AnimationShowDuration { get { return this.GetInt("animationShowDuration"); } set { this.SetInt("animationShowDuration", value); } }
        internal int? AnimationHideDuration { get { return this.GetInt("animationHideDuration"); } set { this.SetInt("animationHideDuration", value); } }
        internal bool? ListDropDownAsChild { get { return this.GetBool("listDropDownAsChild"); } set { this.SetBool("listDropDownAsChild", value); } }
        internal bool? ListMatchIgnoreCase { get { return this.GetBool("listMatchIgnoreCase"); } set { this.SetBool("listMatchIgnoreCase", value); } }
        internal bool? ListMatchOnly { get { return this.GetBool("listMatchOnly"); } set { this.SetBool("listMatchOnly", value); } }
        internal bool? ListMatchContains { get { return this.GetBool("listMatchContains"); } set { this.SetBool("listMatchContains", value); } }
        internal bool? ListAutoComplete { get { return this.GetBool("listAutoComplete"); } set { this.SetBool("listAutoComplete", value); } }

        /// <summary>
        /// Stored as a nested model object through GetModel/SetModel rather than as a single value.
        /// </summary>
        internal EditorValidatorOptions ValidatorOptions { get { return this.GetModel<EditorValidatorOptions>("validatorOptions"); } set { this.SetModel<EditorValidatorOptions>("validatorOptions", value); } }

        internal string Regional { get { return this.GetString("regional"); } set { this.SetString("regional", value); } }

        internal string PositivePattern { get { return this.GetString("positivePattern"); } set { this.SetString("positivePattern", value); } }
        internal string NegativePattern { get { return this.GetString("negativePattern"); } set { this.SetString("negativePattern", value); } }
        internal TValue MinValue { get { return this.GetValue<TValue>("minValue"); } set { this.SetValue<TValue>("minValue", value); } }
        internal TValue MaxValue { get { return this.GetValue<TValue>("maxValue"); } set { this.SetValue<TValue>("maxValue", value); } }

        internal int? MaxDecimals { get { return this.GetInt("maxDecimals"); } set { this.SetInt("maxDecimals", value); } }
        internal int? MinDecimals { get { return this.GetInt("minDecimals"); } set { this.SetInt("minDecimals", value); } }
        internal char? DecimalSeparator { get { return this.GetChar("decimalSeparator"); } set { this.SetChar("decimalSeparator", value); } }
        internal char? GroupSeparator { get { return this.GetChar("groupSeparator"); } set { this.SetChar("groupSeparator", value); } }
        internal NumericEditorScientificFormat? ScientificFormat 
        {
            get 
            {
                // The match is exact and case-sensitive, so "E" and "e" give different members; a
                // missing option or any other string returns null.
                switch (this.GetString("scientificFormat"))
                {
                    case "E":
                        return NumericEditorScientificFormat.E;
                    case "E+":
                        return NumericEditorScientificFormat.EPlus;
                    case "e":
                        return NumericEditorScientificFormat.e;
                    case "e+":
                        return NumericEditorScientificFormat.ePlus;
                    default:
                        return (NumericEditorScientificFormat?)null;
                }
            }
            set 
            {
                // Any value other than the four members, including null, writes null to the
                // option.
                string str = 
                    value == NumericEditorScientificFormat.E ? "E" :
                    value == NumericEditorScientificFormat.EPlus ? "E+" :
                    value == NumericEditorScientificFormat.e ? "e" :
                    value == NumericEditorScientificFormat.ePlus ? "e+" :
                    null;
                this.SetString("scientificFormat", str);
            } 
        }
        internal double? NullValue { get { return this.GetDouble("nullValue"); } set { this.SetDouble("nullValue", value); } }
        internal string Symbol { get { return this.GetStringOption("symbol"); } set { this.SetStringOption("symbol", value); } }
        /// <summary>
        /// Non-positive values become null; positive values are rounded down to a power of ten via
        /// floor(log10). Example: 250 gives log10 about 2.398, floor 2, stored 100; 7 gives floor
        /// 0, stored 1.
        /// </summary>
        internal int? DisplayFactor { get { return this.GetInt("displayFactor"); } set { if (value.HasValue) { if (value.Value <= 0) { value = (int?)null; } else { value = Convert.ToInt32(Math.Pow(10, Math.Floor(Math.Log10(value.Value)))); } } this.SetInt("displayFactor", value); } }

        /// <summary>
        /// The date format strings use the escape-filtered helpers, like the other free-text
        /// options.
        /// </summary>
        internal string DateDisplayFormat { get { return this.GetStringOption("dateDisplayFormat"); } set { this.SetStringOption("dateDisplayFormat", value); } }
        internal string DateInputFormat { get { return this.GetStringOption("dateInputFormat"); } set { this.SetStringOption("dateInputFormat", value); } }
        internal int? MinNumberOfDateFields { get { return this.GetInt("minNumberOfDateFields"); } set { this.SetInt("minNumberOfDateFields", value); } }

        /// <summary>
        /// The three character options use the short keys "promptChar", "padChar" and "emptyChar".
        /// </summary>
        internal char? PromptCharacter { get { return this.GetChar("promptChar"); } set { this.SetChar("promptChar", value); } }
        internal char? PadCharacter { get { return this.GetChar("padChar"); } set { this.SetChar("padChar", value); } }
        internal char? EmptyCharacter { get { return this.GetChar("emptyChar"); } set { this.SetChar("emptyChar", value); } }
        internal bool? HideMaskOnFocus { get { return this.GetBool("hideMaskOnFocus"); } set { this.SetBool("hideMaskOnFocus", value); } }
        internal bool? ToUpper { get { return this.GetBool("toUpper"); } set { this.SetBool("toUpper", value); } }
        internal bool? ToLower { get { return this.GetBool("toLower"); } set { this.SetBool("toLower", value); } }
        internal string IncludeKeys { get { return this.GetStringOption("includeKeys"); } set { this.SetStringOption("includeKeys", value); } }
        internal string ExcludeKeys { get { return this.GetStringOption("excludeKeys"); } set { this.SetStringOption("excludeKeys", value); } }
        internal string InputMask { get { return this.GetStringOption("inputMask"); } set { this.SetStringOption("inputMask", value); } }
        /// <summary>
        /// SpinDelta is stored as an int here.
        /// </summary>
        internal int? SpinDelta { get { return this.GetInt("spinDelta"); } set { this.SetInt("spinDelta", value); } }

        /// <summary>
        /// These getters take the option key as a string, so callers in the assembly can read an
        /// option that has no dedicated property.
        /// </summary>
        internal char? GetCharOption(string name)
        {
            return this.GetChar(name);
        }
        internal int? GetIntOption(string name)
        {
            return this.GetInt(name);
        }
        internal bool? GetBoolOption(string name)
        {
            return this.GetBool(name);
        }
        internal string GetStringOption(string name)
        {
            // Uses the same escape-filtered getter as the string options above, so a value stored
            // with SetStringOption should be read back through this method.
            return this.GetStringWithEscapeFilter(name);
        }
        internal string GetJSLiteralOption(string name)
        {
            // Reads through GetJSLiteral; pair it with SetJSLiteralOption.
            return this.GetJSLiteral(name);
        }

        /// <summary>
        /// These setters mirror the getters above, each passing the key and value to the matching
        /// inherited setter.
        /// </summary>
        internal void SetCharOption(string name, char? val)
        {
            this.SetChar(name, val);
        }
        internal void SetIntOption(string name, int? val)
        {
            this.SetInt(name, val);
        }
        internal void SetBoolOption(string name, bool? val)
        {
            this.SetBool(name, val);
        }
        internal void SetStringOption(string name, string val)
        {
            // Stores through the escape filter; the matching read is GetStringOption.
            this.SetStringWithEscapeFilter(name, val);
        }
        internal void SetJSLiteralOption(string name, string val)
        {
            // Stores through SetJSLiteral, the counterpart of GetJSLiteralOption.
            this.SetJSLiteral(name, val);
        }

	}
}
