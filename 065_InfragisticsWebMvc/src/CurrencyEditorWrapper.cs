using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Server-side wrapper for the igCurrencyEditor widget.
    /// </summary>
    public class CurrencyEditorWrapper : CurrencyEditorWrapperBase<CurrencyEditorModel, CurrencyEditorWrapper>
    {
        /// <summary>
        /// Initializes a new instance of the CurrencyEditorWrapper class with the default model, which is a new CurrencyEditorModel.
        /// </summary>
        /// <param name="helper">A reference to the HtmlHelper instance responsible for rendering the control.</param>
        public CurrencyEditorWrapper(HtmlHelper helper)
            : base(helper)
        { }

        /// <summary>
        /// Renders the wrapped widget.
        /// </summary>
        /// <param name="useExistingElement">True to make this widget wrap an existing element that's meant to be used for it; False otherwise.</param>
        /// <returns>The resulting MvcHtmlString.</returns>
        public MvcHtmlString Render(bool useExistingElement = false) 
        {
            // Delegates to the base RenderInternal, which renders through BaseEditorRenderer with
            // the model cast to CurrencyEditorModel. False creates new markup and true wraps an
            // existing element.
            return this.RenderInternal(useExistingElement);
        }
    }
}
