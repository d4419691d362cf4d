using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{

    /// <summary>
    /// Provides the options for the Masked Editor.
    /// </summary>
    public class ColumnUpdatingMaskEditorOptions : ModelBase
    {
	    /// <summary>
	    /// Gets/Sets the items for the mask editor
	    /// </summary>
	    public List<string> ListItems 
	    { 
		    // "listItems" is the key emitted for the model; it is shared in name with the other
		    // editor option classes.
		    get { return GetIEnumerable<List<string>>("listItems"); } 
		    set { SetIEnumerable<List<string>>("listItems", value); }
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
        /// Gets/Sets whether or not letters will be automatically converted to uppercase.
        /// </summary>
        public bool? ToUpper
        {
            // Both ToUpper and ToLower can be set at once; nothing here stops that.
            get { return GetBool("toUpper"); }
            set { SetBool("toUpper", value); }
        }
        
        /// <summary>
        /// Gets/Sets whether or not letters will be automatically converted to lowercase.
        /// </summary>
        public bool? ToLower
        {
            get { return GetBool("toLower"); }
            set { SetBool("toLower", value); }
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
        /// Gets/Sets a list of characters that will be excluded from the set of characters users are able to enter into the editor.
        /// </summary>
        public string ExcludeKeys
        {
            // A single string of characters, not a list type.
            get { return GetString("excludeKeys"); }
            set { SetString("excludeKeys", value); }
        }


        /// <summary>
        /// Gets/Sets a list of characters that will be the only ones users are able to enter into the editor.
        /// </summary>
        public string IncludeKeys
        {
            // Both IncludeKeys and ExcludeKeys can be set at once; nothing here checks whether
            // they conflict.
            get { return GetString("includeKeys"); }
            set { SetString("includeKeys", value); }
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
        /// Gets/Sets the regular expression defining which characters the user can enter into each "slot" in the mask.
        /// </summary>
        public string InputMask
        {
            // Kept as a raw string and passed on without validation.
            get { return GetString("inputMask"); }
            set { SetString("inputMask", value); }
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
        /// Gets/Sets the character that will be used as the placeholder for mask slots that contain no user input.
        /// </summary>
        public string EmptyCharacter
        {
            // Stored under the short key "emptyChar".
            get { return GetString("emptyChar"); }
            set { SetString("emptyChar", value); }
        }
        
        /// <summary>
        /// Gets/Sets the format used when reading the value of the maskEditor.
        /// </summary>
        public MaskEditorDataMode? DataMode
        {
            // The enum is stored through its string form, not its numeric value.
            get { return GetStringEnum<MaskEditorDataMode>("dataMode"); }
            set { SetStringEnum<MaskEditorDataMode>("dataMode", value); }
        }
	}
}
