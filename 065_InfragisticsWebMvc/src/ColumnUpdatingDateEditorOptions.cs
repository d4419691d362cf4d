using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides the options for the Date Editor.
    /// </summary>
    public class ColumnUpdatingDateEditorOptions : ModelBase
    {
	    /// <summary>
	    /// Gets/Sets the items for the date editor
	    /// </summary>
	    public List<DateTime> ListItems 
	    { 
		    // "listItems" is the option name stored in the model and emitted; renaming the key
		    // changes the emitted option.
		    get { return GetIEnumerable<List<DateTime>>("listItems"); } 
		    set { SetIEnumerable<List<DateTime>>("listItems", value); }
	    }		    

	    /// <summary>
	    /// Gets/Sets the list width.
	    /// </summary>
        public int? ListWidth
        {
            // Nullable, so null leaves the width unset instead of storing zero.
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
            // Stored as a nested model instead of a flat value.
            get { return GetModel<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }
        
	    /// <summary>
        /// Gets/Sets a set of date field placeholders used for displaying date information in the editor.
	    /// </summary>
        public string DateInputFormat
        {
            get { return GetString("dateInputFormat"); }
            set { SetString("dateInputFormat", value); }
        }
        
	    /// <summary>
        /// Gets/Sets the character that will be used as the editing prompt character.
	    /// </summary>
        public string PromptCharacter
        {
            // Stored under the short key "promptChar".
            get { return GetString("promptChar"); }
            set { SetString("promptChar", value); }
        }
        
	    /// <summary>
	    /// Gets/Sets the specified dateEditor to use the resource strings of the exact language.
	    /// </summary>
        public string Regional
        {
            get { return GetString("regional"); }
            set { SetString("regional", value); }
        }
        
	    /// <summary>
        /// Gets/Sets the format used when reading the value of the dateEditor.
	    /// </summary>
        public DateTimeEditorDataMode? DataMode
        {
            // The enum is stored through its string form, not its numeric value.
            get { return GetStringEnum<DateTimeEditorDataMode>("dataMode"); }
            set { SetStringEnum<DateTimeEditorDataMode>("dataMode", value); }
        }
        
	    /// <summary>
	    /// Gets/Sets the minimum acceptable value for the editor.
	    /// </summary>
        public DateTime? MinValue
        {
            // Nullable, so null removes the lower bound. Nothing here checks that MinValue is not
            // later than MaxValue.
            get { return GetValue<DateTime?>("minValue"); }
            set { SetValue<DateTime?>("minValue", value); }
        }
        
	    /// <summary>
	    /// Gets/Sets the maximum acceptable value for the editor.
	    /// </summary>
        public DateTime? MaxValue
        {
            // Nullable, so null removes the upper bound.
            get { return GetValue<DateTime?>("maxValue"); }
            set { SetValue<DateTime?>("maxValue", value); }
        }
	    /// <summary>
	    /// Specifies the minimum allowable number of fields containing date information. 
	    /// </summary>
        public int? MinNumberOfDateFields
        {
            // Stored as given; no range check is done here.
            get { return GetInt("minNumberOfDateFields"); }
            set { SetInt("minNumberOfDateFields", value); }
        }

        }

}
