using System.Web;
using System.Web.UI;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Server-side wrapper for the igCurrencyEditor.
    /// </summary>
    public class CurrencyEditorWrapperBase<T, TOut> : NumericEditorWrapperBase<T, TOut> 
		where TOut : CurrencyEditorWrapperBase<T, TOut> 
		where T : CurrencyEditorModel, new()
    {
		internal CurrencyEditorWrapperBase(HtmlHelper helper) : 
            base(helper) { }
		
        /// <summary>
        /// Sets the positivePattern property.
        /// </summary>
        /// <param name="positivePattern">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut PositivePattern(string positivePattern)
        {
            this.Model.PositivePattern = positivePattern;
            // Returning this as TOut lets calls chain on the concrete wrapper type, such as
            // CurrencyEditorWrapper, instead of the generic base.
            return this as TOut;
        }

        /// <summary>
        /// Sets the currencySymbol property.
        /// </summary>
        /// <param name="currencySymbol">A parameter for the Wrapper method.</param>
        /// <returns>This object.</returns>
        public TOut CurrencySymbol(string currencySymbol)
        {
            this.Model.CurrencySymbol = currencySymbol;
            return this as TOut;
        }    

		internal override MvcHtmlString RenderInternal(bool useExistingElement = false)
		{
			// T is constrained to CurrencyEditorModel, so this cast always succeeds. The render
			// result is wrapped as an MvcHtmlString so that Razor does not encode it again.
			return MvcHtmlString.Create(new BaseEditorRenderer<CurrencyEditorModel>(this._helper, (CurrencyEditorModel)this.Model)
				.Render(useExistingElement));        
		}
	}
}
