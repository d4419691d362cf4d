using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model wrapper for the jQuery igCurrencyEditor.
    /// </summary>
    public class CurrencyEditorModel : NumericEditorModel
    {
        /// <summary>
        /// Gets or sets the positivePattern option.
        /// </summary>
        public string PositivePattern
        {
            // The key is written as the option name in the model's JSON, so it must keep the
            // client widget's spelling; CurrencySymbol follows the same rule.
            get { return this.GetString("positivePattern"); }
            set { this.SetString("positivePattern", value); }
        }

        /// <summary>
        /// Gets or sets the currencySymbol option.
        /// </summary>
        public string CurrencySymbol 
        {
            // Stored as a plain string option under currencySymbol.
            get { return this.GetString("currencySymbol"); }
            set { this.SetString("currencySymbol", value); }
        }

        /// <summary>
        /// Gets the name of the widget represented by this model. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetName
        {
            get { return "igCurrencyEditor"; }
        }

        /// <summary>
        /// Gets the ID base name used by this model&#39;s default ID. Must be overridden in the subclasses.
        /// </summary>
        public override string WidgetIdBase
        {
            get { return "CurrencyEditor"; }
        }
    }
}
