/*
 * Holds the settings of one named toolbar of text-formatting controls as keyed entries kept by the
 * ModelBase helpers, where each property reads and writes one camelCase key such as "isBold" or
 * "fontSizes". The constructor stores the name and display name, and since Name and DisplayName
 * have no setter they cannot be changed afterwards through this type. Every other property is
 * nullable or a reference, so an option nobody set reads back as whatever the base getter gives
 * for a missing key. ToolbarTextWrapper fills these properties through chained calls.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The key strings below are the only link between a property and its stored value, so each
    /// getter and setter pair must use the same spelling or a read will miss what was written.
    /// </summary>
    public class ToolbarTextModel : ModelBase, IToolbarModel
    {
        /// <summary>
        /// Name and DisplayName are written only here; neither argument is checked before it is
        /// handed to SetString.
        /// </summary>
        public ToolbarTextModel(string toolbarName, string displayName)
        {
            SetString("name", toolbarName);
            SetString("displayName", displayName);
        }

        /// <summary>
        /// Read-only view of the "name" entry set by the constructor.
        /// </summary>
        public string Name
        {
            get { return GetString("name"); }
        }

        public string DisplayName
        {
            get { return GetString("displayName"); }
        }

        /// <summary>
        /// Held as free text, unlike the combo sizes further down which are int?; nothing here
        /// parses or validates the value.
        /// </summary>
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

        /// <summary>
        /// Expanded and AllowCollapsing are nullable, so a third state, never set, exists beside
        /// true and false.
        /// </summary>
        public bool? Expanded
        {
            get { return GetBool("expanded"); }
            set { SetBool("expanded", value); }
        }

        public string ExpandButtonIcon
        {
            get { return GetString("expandButtonIcon"); }
            set { SetString("expandButtonIcon", value); }
        }

        public string CollapseButtonIcon
        {
            get { return GetString("collapseButtonIcon"); }
            set { SetString("collapseButtonIcon", value); }
        }

        public bool? AllowCollapsing
        {
            get { return GetBool("allowCollapsing"); }
            set { SetBool("allowCollapsing", value); }
        }

        /// <summary>
        /// Each text style is a trio of an Is... flag plus tooltip and icon strings; the same
        /// pattern repeats for italic, underline, strikethrough, increase font and decrease font,
        /// each under its own key.
        /// </summary>
        public bool? IsBold
        {
            get { return GetBool("isBold"); }
            set { SetBool("isBold", value); }
        }

        public string BoldButtonTooltip
        {
            get { return GetString("boldButtonTooltip"); }
            set { SetString("boldButtonTooltip", value); }
        }

        public string BoldButtonIcon
        {
            get { return GetString("boldButtonIcon"); }
            set { SetString("boldButtonIcon", value); }
        }

        public bool? IsItalic
        {
            get { return GetBool("isItalic"); }
            set { SetBool("isItalic", value); }
        }

        public string ItalicButtonTooltip
        {
            get { return GetString("italicButtonTooltip"); }
            set { SetString("italicButtonTooltip", value); }
        }

        public string ItalicButtonIcon
        {
            get { return GetString("italicButtonIcon"); }
            set { SetString("italicButtonIcon", value); }
        }

        public bool? IsUnderline
        {
            get { return GetBool("isUnderline"); }
            set { SetBool("isUnderline", value); }
        }
        
        public string UnderlineButtonTooltip
        {
            get { return GetString("underlineButtonTooltip"); }
            set { SetString("underlineButtonTooltip", value); }
        }

        public string UnderlineButtonIcon
        {
            get { return GetString("underlineButtonIcon"); }
            set { SetString("underlineButtonIcon", value); }
        }

        public bool? IsStrikethrough
        {
            get { return GetBool("isStrikethrough"); }
            set { SetBool("isStrikethrough", value); }
        }

        public string StrikethroughButtonTooltip
        {
            get { return GetString("strikethroughButtonTooltip"); }
            set { SetString("strikethroughButtonTooltip", value); }
        }

        public string StrikethroughButtonIcon
        {
            get { return GetString("strikethroughButtonIcon"); }
            set { SetString("strikethroughButtonIcon", value); }
        }

        /// <summary>
        /// Increase and decrease font follow the same flag, tooltip and icon trio as the style
        /// buttons above.
        /// </summary>
        public bool? IsIncreaseFont
        {
            get { return GetBool("isIncreaseFont"); }
            set { SetBool("isIncreaseFont", value); }
        }

        public string IncreaseFontButtonTooltip
        {
            get { return GetString("increaseFontButtonTooltip"); }
            set { SetString("increaseFontButtonTooltip", value); }
        }

        public string IncreaseFontButtonIcon
        {
            get { return GetString("increaseFontButtonIcon"); }
            set { SetString("increaseFontButtonIcon", value); }
        }

        public bool? IsDecreaseFont
        {
            get { return GetBool("isDecreaseFont"); }
            set { SetBool("isDecreaseFont", value); }
        }

        public string DecreaseFontButtonTooltip
        {
            get { return GetString("decreaseFontButtonTooltip"); }
            set { SetString("decreaseFontButtonTooltip", value); }
        }

        public string DecreaseFontButtonIcon
        {
            get { return GetString("decreaseFontButtonIcon"); }
            set { SetString("decreaseFontButtonIcon", value); }
        }

        /// <summary>
        /// Each combo (font family, font size, formats list) has an int? width and height plus a
        /// list of its entries, all stored under separate keys.
        /// </summary>
        public int? FontFamilyComboWidth
        {
            get { return GetInt("fontFamilyComboWidth"); }
            set { SetInt("fontFamilyComboWidth", value); }
        }

        public int? FontFamilyComboHeight
        {
            get { return GetInt("fontFamilyComboHeight"); }
            set { SetInt("fontFamilyComboHeight", value); }
        }

        /// <summary>
        /// Stored under "fontFamilies" through SetIEnumerable; nothing here checks for a null or
        /// empty list.
        /// </summary>
        public List<HtmlEditorFontNames> FontFamilies
        {
            get { return GetIEnumerable<List<HtmlEditorFontNames>>("fontFamilies"); }
            set { SetIEnumerable<List<HtmlEditorFontNames>>("fontFamilies", value); }
        }

        public int? FontSizeComboWidth
        {
            get { return GetInt("fontSizeComboWidth"); }
            set { SetInt("fontSizeComboWidth", value); }
        }

        public int? FontSizeComboHeight
        {
            get { return GetInt("fontSizeComboHeight"); }
            set { SetInt("fontSizeComboHeight", value); }
        }

        /// <summary>
        /// Same pattern as FontFamilies, with entries of type HtmlEditorFontSizes under
        /// "fontSizes".
        /// </summary>
        public List<HtmlEditorFontSizes> FontSizes
        {
            get { return GetIEnumerable<List<HtmlEditorFontSizes>>("fontSizes"); }
            set { SetIEnumerable<List<HtmlEditorFontSizes>>("fontSizes", value); }
        }

        public int? FormatsListComboWidth
        {
            get { return GetInt("formatsListComboWidth"); }
            set { SetInt("formatsListComboWidth", value); }
        }

        public int? FormatsListComboHeight
        {
            get { return GetInt("formatsListComboHeight"); }
            set { SetInt("formatsListComboHeight", value); }
        }

        /// <summary>
        /// Entries for the formats-list combo, stored under "formatsList" like the other two lists.
        /// </summary>
        public List<HtmlEditorFontFormats> FormatsList
        {
            get { return GetIEnumerable<List<HtmlEditorFontFormats>>("formatsList"); }
            set { SetIEnumerable<List<HtmlEditorFontFormats>>("formatsList", value); }
        }
    }
}
