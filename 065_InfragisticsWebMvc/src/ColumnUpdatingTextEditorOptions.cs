using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{

    /// <summary>
    /// Provides the options for the Text Editor.
    /// </summary>
    public class ColumnUpdatingTextEditorOptions : ModelBase
    {
	    /// <summary>
	    /// Gets/Sets the items for the text editor
	    /// </summary>
	    public List<string> ListItems 
	    { 
		    // "listItems" is the key emitted for the model; renaming it changes the emitted
		    // option.
		    get { return GetIEnumerable<List<string>>("listItems"); } 
		    set { SetIEnumerable<List<string>>("listItems", value); }
	    }

        /// <summary>
        /// Gets/Sets the list width.
        /// </summary>
        public int? ListWidth
        {
            get { return GetInt("listWidth"); }
            set { SetInt("listWidth", value); }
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
        /// Gets/Sets the maximum number of characters that may be entered in the editor.
        /// </summary>
        public int? MaxLength
        {
            // Nullable, so null leaves the length unset; zero is stored as given.
            get { return GetInt("maxLength"); }
            set { SetInt("maxLength", value); }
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
            get { return GetStringEnum<TextEditorButtonType>("button"); }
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
            // Stored as a nested model instead of a flat value.
            get { return GetModel<EditorValidatorOptions>("validatorOptions"); }
            set { SetModel<EditorValidatorOptions>("validatorOptions", value); }
        }
    }
}
