namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents an MVC widget that wraps the jQuery Editor widget built specifically for percent edit mode. 
    /// In this mode, the editor allows input only in decimal percents.
    /// </summary>
    public class PercentEditorModel : NumericEditorModel
    {
        /// <summary>
        /// Gets or sets the format to display positive numbers. It will value and the percentsymbol in sequence and orientation, depending on the format you specify.
        /// </summary>
        public string PositivePattern
        {
            get { return GetString("positivePattern"); }
            set { SetString("positivePattern", value); }
        }

        /// <summary>
        /// Gets or sets the character that will be displayed in the position after the value in the <see cref="W:Infragistics.Web.Mvc.PercentEditorModel.PositivePattern"/> and <see cref="W:Infragistics.Web.Mvc.NumericEditorModel.NegativePattern"/> depending on where is the percent symbol positioned in this format.
        /// </summary>
        public string PercentSymbol
        {
            get { return GetString("percentSymbol"); }
            set { SetString("percentSymbol", value); }
        }

        /// <summary>
        /// Gets or sets the number that each value in percent mode's displayed value changes by. Setting this to 100 will make the widget behave as if the number is being treated as decimal. 
        /// These values are allowed between 0 and 100, and for best results, should be a multiple of 10, as in 100 or 10 or 1.
        /// </summary>
        public int? DisplayFactor
        {
            get { return GetInt("displayFactor"); }
            // DisplayFactor is stored as given; the 0 to 100 range in the summary is not enforced
            // here.
            set { SetInt("displayFactor", value); }
        }

        /// <summary>
        /// Gets the name of the underlying jQuery widget rendered by the wrapper.
        /// </summary>
        public override string WidgetName
        {
            // This overrides the numeric widget name, so the percent editor is rendered as its own
            // widget while keeping every numeric option.
            get { return "igPercentEditor"; }
        }

        /// <summary>
        /// Gets the id to be used by the wrapper when generating a missing id attribute based on the
        /// parent element and the type of the wrapper.
        /// </summary>
        public override string WidgetIdBase
        {
            // Ids are generated from this base when the element has none.
            get { return "PercentEditor"; }
        }
    }
}
