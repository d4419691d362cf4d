using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides the options for the Numeric Editor.
    /// </summary>
    public class ColumnUpdatingNumericEditorOptions : ModelBase
    {
	    /// <summary>
	    /// Gets/Sets the items for the numeric editor
	    /// </summary>
	    public List<double> ListItems 
	    { 
		    // Items are doubles, matching the MinValue and MaxValue types of this editor.
		    get { return GetIEnumerable<List<double>>("listItems"); } 
		    set { SetIEnumerable<List<double>>("listItems", value); }
	    }

        /// <summary>
        /// Gets/Sets the list width.
        /// </summary>
        public int? ListWidth
        {
            get { return GetInt("listWidth"); }
            set { SetInt("listWidth",  value); }
        }

        /// <summary>
        /// Gets/Sets the number of columns to display.
        /// </summary>
        public int? ListColumns
        {
            get { return GetInt("listColumns"); }
            set { SetInt("listColumns", value); }
        }

        /// <summary>
        /// Gets/Sets whether or not users will be able to enter a value in the editor.
        /// </summary>
        public bool? ReadOnly
        {
            get { return GetBool("readOnly"); }
            set { SetBool("readOnly", value); }
        }
        
        /// <summary>
        /// Gets/Sets the button type for the editor.
        /// </summary>
        public TextEditorButtonType? ButtonType
        {
            // Stored under "button", not "buttonType", so the key differs from the property name.
            get { return GetStringEnum<TextEditorButtonType>("button"); ; }
            set { SetStringEnum<TextEditorButtonType>("button", value); }
        }
        
        /// <summary>
        /// Gets/Sets the horizontal alignment of the text inside the editor.
        /// </summary>
        public TextEditorTextAlignment? TextAlignment
        {
            // Stored under "textAlign", not "textAlignment", so the key differs from the property
            // name.
            get { return GetStringEnum<TextEditorTextAlignment>("textAlign"); }
            set { SetStringEnum<TextEditorTextAlignment>("textAlign", value); }
        }

        /// <summary>
        /// An object literal listing validator options for the editor.
        /// </summary>
        public EditorValidatorOptions ValidatorOptions
        {
            get { return GetModel<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }
        
        /// <summary>
        /// Gets/Sets the character used to separate the integer part and the fractional part of the number.
        /// </summary>
        public string DecimalSeparator
        {
            // Stored as a string, so nothing here restricts it to one character or keeps it apart
            // from GroupSeparator.
            get { return GetString("decimalSeparator"); }
            set { SetString("decimalSeparator", value); }
        }

        /// <summary>
        /// Gets/Sets the character used to separate groups of numbers within the integer part.
        /// </summary>
        public string GroupSeparator
        {
            // Stored as a string; nothing here checks it against DecimalSeparator.
            get { return GetString("groupSeparator"); }
            set { SetString("groupSeparator", value); }
        }
        
        /// <summary>
        /// Gets/Sets the specified numericEditor to use the resource strings of the exact language.
        /// </summary>
        public string Regional
        {
            get { return GetString("regional"); }
            set { SetString("regional", value); }
        }

        /// <summary>
        /// Gets/Sets the format used when reading the value of the numericEditor.
        /// </summary>
        public NumericEditorDataMode? DataMode
        {
            // The enum is stored through its string form, not its numeric value.
            get { return GetStringEnum<NumericEditorDataMode>("dataMode"); }
            set { SetStringEnum<NumericEditorDataMode>("dataMode", value); }
        }
        
        /// <summary>
        /// Gets/Sets the minimum acceptable value for the editor.
        /// </summary>
        public double? MinValue
        {
            // Nullable, so null removes the bound. Nothing here checks that MinValue does not
            // exceed MaxValue.
            get { return GetValue<double?>("minValue"); }
            set { SetValue<double?>("minValue", value); }
        }

        /// <summary>
        /// Gets/Sets the maximum acceptable value for the editor.
        /// </summary>
        public double? MaxValue
        {
            get { return GetValue<double?>("maxValue"); }
            set { SetValue<double?>("maxValue", value); }
        }

        /// <summary>
        /// Gets/Sets the maximum number of digits allowed after the decimal separator.
        /// </summary>
        public int? MaxDecimals
        {
            // Nothing here checks that MaxDecimals is not below MinDecimals.
            get { return GetInt("maxDecimals"); }
            set { SetInt("maxDecimals", value); }
        }

        /// <summary>
        /// Gets/Sets the minimum number of digits required after the decimal separator.
        /// </summary>
        public int? MinDecimals
        {
            // Nullable, so null leaves it unset instead of storing zero.
            get { return GetInt("minDecimals"); }
            set { SetInt("minDecimals", value); }
        }
	}
}
