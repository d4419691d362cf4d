/*
 * Gives a fluent way to fill a ToolbarTextModel: each method writes one property on the model it
 * holds and returns the same wrapper, so calls chain, as in IsBold(true).BoldButtonIcon("icon").
 * The wrapper keeps no state apart from that model reference, so every value lands in the model,
 * and any other holder of the same instance sees it. The flag and size methods take plain bool and
 * int rather than the model's nullable types, so through this wrapper a value can be set but not
 * put back to null.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    public class ToolbarTextWrapper
    {
        /// <summary>
        /// Public and settable, so it can be swapped after construction; later calls then write to
        /// the new model. Every method dereferences it, so it must be non-null before any call.
        /// </summary>
        public ToolbarTextModel Model
        {
            get;
            set;
        }

        /// <summary>
        /// The model is stored as given, with no null check.
        /// </summary>
        public ToolbarTextWrapper(ToolbarTextModel model)
        {
            Model = model;
        }

        /// <summary>
        /// The bool converts implicitly to bool?, so after this call the stored flag is true or
        /// false, never null.
        /// </summary>
        public ToolbarTextWrapper IsBold(bool isBold)
        {
            Model.IsBold = isBold;
            return this;
        }

        /// <summary>
        /// Strings go straight to the model, including null or empty ones.
        /// </summary>
        public ToolbarTextWrapper BoldButtonTooltip(string boldButtonTooltip)
        {
            Model.BoldButtonTooltip = boldButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper BoldButtonIcon(string boldButtonIcon)
        {
            Model.BoldButtonIcon = boldButtonIcon;
            return this;
        }

        /// <summary>
        /// Same set-and-return pattern as IsBold, for the italic flag.
        /// </summary>
        public ToolbarTextWrapper IsItalic(bool isItalic)
        {
            Model.IsItalic = isItalic;
            return this;
        }

        public ToolbarTextWrapper ItalicButtonTooltip(string italicButtonTooltip)
        {
            Model.ItalicButtonTooltip = italicButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper ItalicButtonIcon(string italicButtonIcon)
        {
            Model.ItalicButtonIcon = italicButtonIcon;
            return this;
        }

        /// <summary>
        /// Underline flag, set the same way; its tooltip and icon follow.
        /// </summary>
        public ToolbarTextWrapper IsUnderline(bool isUnderline)
        {
            Model.IsUnderline = isUnderline;
            return this;
        }

        public ToolbarTextWrapper UnderlineButtonTooltip(string underlineButtonTooltip)
        {
            Model.UnderlineButtonTooltip = underlineButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper UnderlineButtonIcon(string underlineButtonIcon)
        {
            Model.UnderlineButtonIcon = underlineButtonIcon;
            return this;
        }

        /// <summary>
        /// Strikethrough flag, set the same way; its tooltip and icon follow.
        /// </summary>
        public ToolbarTextWrapper IsStrikethrough(bool isStrikethrough)
        {
            Model.IsStrikethrough = isStrikethrough;
            return this;
        }

        public ToolbarTextWrapper StrikethroughButtonTooltip(string strikethroughButtonTooltip)
        {
            Model.StrikethroughButtonTooltip = strikethroughButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper StrikethroughButtonIcon(string strikethroughButtonIcon)
        {
            Model.StrikethroughButtonIcon = strikethroughButtonIcon;
            return this;
        }

        /// <summary>
        /// Increase-font flag; like the style flags it cannot be cleared to null from here.
        /// </summary>
        public ToolbarTextWrapper IsIncreaseFont(bool isIncreaseFont)
        {
            Model.IsIncreaseFont = isIncreaseFont;
            return this;
        }

        public ToolbarTextWrapper IncreaseFontButtonTooltip(string increaseFontButtonTooltip)
        {
            Model.IncreaseFontButtonTooltip = increaseFontButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper IncreaseFontButtonIcon(string increaseFontButtonIcon)
        {
            Model.IncreaseFontButtonIcon = increaseFontButtonIcon;
            return this;
        }

        public ToolbarTextWrapper IsDecreaseFont(bool isDecreaseFont)
        {
            Model.IsDecreaseFont = isDecreaseFont;
            return this;
        }

        public ToolbarTextWrapper DecreaseFontButtonTooltip(string decreaseFontButtonTooltip)
        {
            Model.DecreaseFontButtonTooltip = decreaseFontButtonTooltip;
            return this;
        }

        public ToolbarTextWrapper DecreaseFontButtonIcon(string decreaseFontButtonIcon)
        {
            Model.DecreaseFontButtonIcon = decreaseFontButtonIcon;
            return this;
        }

        /// <summary>
        /// The int converts implicitly to int?; no range check is made, so zero or negative sizes
        /// reach the model unchanged.
        /// </summary>
        public ToolbarTextWrapper FontFamilyComboWidth(int fontFamilyComboWidth)
        {
            Model.FontFamilyComboWidth = fontFamilyComboWidth;
            return this;
        }

        public ToolbarTextWrapper FontFamilyComboHeight(int fontFamilyComboHeight)
        {
            Model.FontFamilyComboHeight = fontFamilyComboHeight;
            return this;
        }

        /// <summary>
        /// The list reference is passed to the model's setter; how it is stored is left to
        /// SetIEnumerable.
        /// </summary>
        public ToolbarTextWrapper FontFamilies(List<HtmlEditorFontNames> fontFamilies)
        {
            Model.FontFamilies = fontFamilies;
            return this;
        }

        public ToolbarTextWrapper FontSizeComboWidth(int fontSizeComboWidth)
        {
            Model.FontSizeComboWidth = fontSizeComboWidth;
            return this;
        }

        public ToolbarTextWrapper FontSizeComboHeight(int fontSizeComboHeight)
        {
            Model.FontSizeComboHeight = fontSizeComboHeight;
            return this;
        }

        public ToolbarTextWrapper FontSizes(List<HtmlEditorFontSizes> fontSizes)
        {
            Model.FontSizes = fontSizes;
            return this;
        }

        /// <summary>
        /// The given number is stored as FormatsListComboWidth.
        /// </summary>
        public ToolbarTextWrapper FormatsListComboWidth(int fontSizeComboWidth)
        {
            Model.FormatsListComboWidth = fontSizeComboWidth;
            return this;
        }

        public ToolbarTextWrapper FormatsListComboHeight(int fontSizeComboHeight)
        {
            Model.FormatsListComboHeight = fontSizeComboHeight;
            return this;
        }

        /// <summary>
        /// Sets the entries of the formats-list combo and returns the wrapper for further chaining.
        /// </summary>
        public ToolbarTextWrapper FormatsList(List<HtmlEditorFontFormats> formatsList)
        {
            Model.FormatsList = formatsList;
            return this;
        }

    }
}
