using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Grid.Hiding
{
    /// <summary>
    /// Provides properties to configure the globalization and error messages of Hiding.
    /// </summary>
    public class HidingLocale : ModelBase
    {
        /// <summary>
        /// Specifies the text for the ColumnChooserCaptionText, which is "Visible Columns" by default.
        /// </summary>
        public string ColumnChooserCaptionText { get { return GetString("columnChooserCaptionText"); } set { SetString("columnChooserCaptionText", value); } }

        /// <summary>
        /// Specifies the hovertext for the ColumnChooserDisplayText, which is "Select the data columns that are visible in the grid" by default.
        /// </summary>
        public string ColumnChooserDisplayText { get { return GetString("columnChooserDisplayText"); } set { SetString("columnChooserDisplayText", value); } }

        /// <summary>
        /// Specifies the hovertext for the HiddenColumnIndicatorTooltipText, which is "Hidden Columns" by default.
        /// </summary>
        public string HiddenColumnIndicatorTooltipText { get { return GetString("hiddenColumnIndicatorTooltipText"); } set { SetString("hiddenColumnIndicatorTooltipText", value); } }

        /// <summary>
        /// Specifies the text in the ColumnHide command, which is "Hide Column" by default.
        /// </summary>
        public string ColumnHideText { get { return GetString("columnHideText"); } set { SetString("columnHideText", value); } }

        /// <summary>
        /// Specifies the text in the ColumnChooserShowText command, which is "Show" by default.
        /// </summary>
        public string ColumnChooserShowText { get { return GetString("columnChooserShowText"); } set { SetString("columnChooserShowText", value); } }

        /// <summary>
        /// Specifies the text in the ColumnChooserHideText command, which is "Hide" by default.
        /// </summary>
        public string ColumnChooserHideText { get { return GetString("columnChooserHideText"); } set { SetString("columnChooserHideText", value); } }

        /// <summary>
        /// Specifies the text in the ColumnChooserResetButtonLabel command, which is "Reset Order" by default.
        /// </summary>
        public string ColumnChooserResetButtonLabel { get { return GetString("columnChooserResetButtonLabel"); } set { SetString("columnChooserResetButtonLabel", value); } }

        /// <summary>
        /// Specifies the text for the apply button in the column chooser. The default value is "Apply".
        /// </summary>
        public string ColumnChooserButtonApplyText { get { return GetString("columnChooserButtonApplyText"); } set { SetString("columnChooserButtonApplyText", value); } }

        /// <summary>
        /// Specifies the text for the cancel button in the column chooser. The default value is "Cancel".
        /// </summary>
        public string ColumnChooserButtonCancelText { get { return GetString("columnChooserButtonCancelText"); } set { SetString("columnChooserButtonCancelText", value); } }
    }

    /// <summary>
    /// A fluent interface class for creating a <see cref="HidingLocale"/>.
    /// </summary>
    public class HidingLocaleBuilder<T>
    {
        /// <summary>
        /// Each builder owns exactly one hiding locale, created together with the builder. Every
        /// fluent call below writes into this same object.
        /// </summary>
        private HidingLocale locale = new HidingLocale();

        /// <summary>
        /// Gets the <see cref="HidingLocale"/> object being built.
        /// </summary>
        public HidingLocale Locale
        {
            // This returns the live instance held by the builder, not a copy. Values set through
            // the builder after this read still show up in it.
            get { return locale; }
        }

        /// <summary>
        /// Specifies the text for the ColumnChooserCaptionText, which is "Visible Columns" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserCaptionText(string columnChooserCaptionText)
        {
            locale.ColumnChooserCaptionText = columnChooserCaptionText;
            // Returning the builder allows chained calls. Each setter in this class writes one
            // property and leaves all the others untouched.
            return this;
        }

        /// <summary>
        /// Specifies the hovertext for the ColumnChooserDisplayText, which is "Select the data columns that are visible in the grid" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserDisplayText(string columnChooserDisplayText)
        {
            locale.ColumnChooserDisplayText = columnChooserDisplayText;
            return this;
        }

        /// <summary>
        /// Specifies the hovertext for the HiddenColumnIndicatorTooltipText, which is "Hidden Columns" by default.
        /// </summary>
        public HidingLocaleBuilder<T> HiddenColumnIndicatorTooltipText(string hiddenColumnIndicatorTooltipText)
        {
            locale.HiddenColumnIndicatorTooltipText = hiddenColumnIndicatorTooltipText;
            return this;
        }

        /// <summary>
        /// Specifies the text in the ColumnHide command, which is "Hide Column" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnHideText(string columnHideText)
        {
            locale.ColumnHideText = columnHideText;
            return this;
        }

        /// <summary>
        /// Specifies the text in the ColumnChooserShowText command, which is "Show" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserShowText(string columnChooserShowText)
        {
            // The Show and Hide command texts are stored under separate keys, and ColumnHideText
            // is a third, separate key. Setting any one of them leaves the others unchanged.
            locale.ColumnChooserShowText = columnChooserShowText;
            return this;
        }

        /// <summary>
        /// Specifies the text in the ColumnChooserHideText command, which is "Hide" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserHideText(string columnChooserHideText)
        {
            locale.ColumnChooserHideText = columnChooserHideText;
            return this;
        }

        /// <summary>
        /// Specifies the text in the ColumnChooserResetButtonLabel command, which is "Reset Order" by default.
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserResetButtonLabel(string columnChooserResetButtonLabel)
        {
            locale.ColumnChooserResetButtonLabel = columnChooserResetButtonLabel;
            return this;
        }

        /// <summary>
        /// Specifies the text for the apply button in the column chooser. The default value is "Apply".
        /// </summary>
        public HidingLocaleBuilder<T> ColumnChooserButtonApplyText(string columnChooserButtonApplyText)
        {
            // The apply and cancel button texts are separate keys. Each one has to be set on its
            // own.
            locale.ColumnChooserButtonApplyText = columnChooserButtonApplyText;
            return this;
        }

        /// <summary>
        /// Specifies the text for the cancel button in the column chooser. The default value is "Cancel".
        /// </summary>
        public HidingLocaleBuilder<T> columnChooserButtonCancelText(string columnChooserButtonCancelText)
        {
            locale.ColumnChooserButtonCancelText = columnChooserButtonCancelText;
            return this;
        }

    }
}
