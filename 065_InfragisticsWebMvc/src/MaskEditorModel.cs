using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents an MVC widget that wraps the jQuery Editor widget built specifically for mask edit mode. 
    /// A mask is a string of characters specifying what kind of characters are accepted when the user is typing in the widget,
    /// and specifies a layout for the value presented to the user.
    /// </summary>
    public class MaskEditorModel : TextEditorModel
    {
        /// <summary>
        /// Gets or sets the regional options to be used with the mask editor widget
        /// </summary>
        public Object Regional
        {
            // Regional is stored as a plain object with no type check, so anything the serializer
            // can write reaches the widget unchanged.
            get { return GetValue<Object>("regional"); }
            set { SetValue<Object>("regional", value); }
        }

        /// <summary>
        /// Gets or sets a mask template string that will be applied to the input mask.
        /// </summary>
        public string InputMask
        {
            get { return GetString("inputMask"); }
            set { SetString("inputMask", value); }
        }

        /// <summary>
        /// Gets or sets the way the editor treats the input value - whether as a string, a double or a date/time information.
        /// </summary>
        public MaskEditorDataMode? DataMode
        {
            // DataMode is written camelized but read back through GetStringEnum, so the read must
            // accept the camelized form for a round trip to give back the same value.
            get { return this.GetStringEnum<MaskEditorDataMode>("dataMode"); }
            set { this.SetCamelizedStringEnum<MaskEditorDataMode>("dataMode", value); }
        }

        /// <summary>
        /// Gets or sets the character used to denote a character position in the input mask to the user which has not been filled by the user.
        /// </summary>
        public char? UnfilledCharsPrompt
        {
            get { return GetChar("unfilledCharsPrompt"); }
            set { SetChar("unfilledCharsPrompt", value); }
        }

        /// <summary>
        /// Gets or sets a character that will be used to pad the text value when it is submitted to the server.
        /// </summary>
        public char? PadCharacter
        {
            // The option key here is "padChar", not the property name, and the widget reads that
            // key.
            get { return GetChar("padChar"); }
            set { SetChar("padChar", value); }
        }

        /// <summary>
        /// Gets or sets a character that will be substituted, when necessary, for an empty character in the authored mask.
        /// </summary>
        public char? EmptyCharacter
        {
            // The key is "emptyChar"; renaming it would stop the widget from picking the setting
            // up.
            get { return GetChar("emptyChar"); }
            set { SetChar("emptyChar", value); }
        }

        /// <summary>
        /// Gets the name of the underlying jQuery widget rendered by the wrapper.
        /// </summary>
        public override string WidgetName
        {
            // The renderer uses this name to choose which client widget to create, so it has to
            // match the client-side widget name exactly.
            get { return "igMaskEditor"; }
        }

        /// <summary>
        /// Gets the id to be used by the wrapper when generating a missing id attribute based on the
        /// parent element and the type of the wrapper.
        /// </summary>
        public override string WidgetIdBase
        {
            // Ids generated for elements that have none are built from this base.
            get { return "MaskEditor"; }
        }
    }
}
